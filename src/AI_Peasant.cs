using UnityEngine;

/// <summary>
/// A worker. Point_LIST sets its Target and Stand; it walks straight toward the Target unless it
/// stands or has none.
/// </summary>
public class AI_Peasant : MonoBehaviour
{
    public GameObject Target;
    public bool Stand;
    public float speed = 3.5f;

    // Update is called once per frame
    void Update()
    {
        if (!Stand && Target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, speed * Time.deltaTime);
        }
    }
}
