/*
 * Grows a single corn plant whose state lives in PlayerPrefs. A "i_plants" value of 1 shows the
 * plant and counts up to MaxTime seconds, after which "i_CollectPlants" is set to 1, while 0 hides
 * and resets it. An "onWell" value of 1 cuts MaxTime by 10 and switches to the larger growth step.
 */
using UnityEngine;

public class PlantEvent : MonoBehaviour
{
    int i_plant;
    public GameObject Plant_corn;
    public int MaxTime;
    public float time_active;

    int WellCheck;
    bool onUpgrade;
    float timerUpgrade;

    // Start is called before the first frame update
    void Start()
    {
      
    }

    private void FixedUpdate()
    {
        WellCheck = PlayerPrefs.GetInt("onWell");

        if(WellCheck == 1)
        {
            // onUpgrade is never cleared, so MaxTime drops by 10 only once (60 becomes 50), and a
            // later "onWell" of 1 only runs the reset branch.
            if(onUpgrade == false)
            {
                MaxTime -= 10;
                onUpgrade = true;
            }
            else
            {
                timerUpgrade += 1 * Time.deltaTime;

                // Inside FixedUpdate, Time.deltaTime is the fixed step, so the flag is cleared
                // about one second after the upgrade.
                if(timerUpgrade >= 1)
                {
                    PlayerPrefs.SetInt("onWell", 0);
                    WellCheck = 0;
                    timerUpgrade = 0;
                }
            }

        }
    }


    // Update is called once per frame
    void Update()
    {
        i_plant = PlayerPrefs.GetInt("i_plants");

        if(i_plant == 0)
        {
            Plant_corn.SetActive(false);
            Plant_corn.transform.localScale = new Vector3(0.15f, 0.59f, 0.15f);
            time_active = 0;
        }

        if(i_plant == 1)
        {
            Plant_corn.SetActive(true);

            if (time_active >= MaxTime)
            {
                // This is set again on every frame until collection puts "i_plants" back to 0.
                PlayerPrefs.SetInt("i_CollectPlants", 1);
            }
            else
            {
                time_active += 1 * Time.deltaTime;

                if (onUpgrade == false)
                {
                    Plant_corn.transform.localScale += new Vector3(0.0002f, 0.0004f, 0.0002f);
                }
                else
                {
                    Plant_corn.transform.localScale += new Vector3(0.0003f, 0.0005f, 0.0003f);
                }
            }

        }
    }
}
