using UnityEngine;

public class Time_false : MonoBehaviour
{
    public int MaxTime;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer is reset before deactivating, so every re-activation counts from zero again.
        timer += 1 * Time.deltaTime;
        if(timer >= MaxTime)
        {
            timer = 0;
            this.gameObject.SetActive(false);
        }
    }
}
