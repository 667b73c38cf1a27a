/*
 * Walks a peasant through patrol points by setting the target on its AI_Peasant. It waits three
 * seconds within 2.1 units of each point, then moves to the next, wrapping after index 5, so
 * Points needs at least six entries.
 */
using UnityEngine;

public class Point_LIST : MonoBehaviour
{
    public Transform[] Points;
    public int i;

    public GameObject Peasant;
    float timer;

    public float dist;

    bool StandWatch;

    int i_enemy;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        i_enemy = PlayerPrefs.GetInt("onEnemy");

        if(i_enemy == 1)
        {
            // Once "onEnemy" is 1, this component removes itself, and the rest of this Update
            // still runs for the current frame.
            Destroy(this.GetComponent<Point_LIST>());
        }


        if (!StandWatch)
        {
            Peasant.GetComponent<AI_Peasant>().Target = Points[i].gameObject;
            Peasant.GetComponent<AI_Peasant>().Stand = false;
        }

      

        dist = Vector3.Distance(Peasant.transform.position, Points[i].gameObject.transform.position);

        if(dist <= 2.1f)
        {
            Peasant.GetComponent<AI_Peasant>().Target = null;
            timer += 1 * Time.deltaTime;
            Peasant.GetComponent<AI_Peasant>().Stand = true;

            if(timer >= 3)
            {
                // Index 5 is the last one visited before wrapping to 0, whatever the array length.
                if(i < 5)
                {
                    i += 1;
                    timer = 0;
                    StandWatch = false;
                }
                else
                {
                    i = 0;
                    timer = 0;
                    StandWatch = false;
                }
            }
        }



    }
}
