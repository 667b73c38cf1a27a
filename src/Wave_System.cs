/*
 * Counts down a wave slider by 1 every Time_slider seconds, and Numlock takes 50 off at once. When
 * the value reaches 0 or below, player control returns once. On each frame after that, the animals
 * and the wave panel animation are on, "onEnemy" is set to 1, and the listed objects and the
 * camera are turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wave_System : MonoBehaviour
{
    public Slider slider_wave;
    public int Time_slider;
    float timer;

    public GameObject Animals;

    public GameObject Panel_Wave;
    public GameObject Player_obj;
    public GameObject Camera_obj;

    public GameObject[] FalseObjectList;

    bool HidedCursor;
   
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetKeyDown(KeyCode.Numlock))
        {
            slider_wave.value -= 50;
        }

        timer += 1 * Time.deltaTime;

        if(slider_wave.value <= 0)
        {

            // HidedCursor makes the cursor lock and player activation run once, while the rest
            // repeats every frame.
            if (!HidedCursor)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
                this.gameObject.GetComponent<PauseGame>().onControlPlayer = true;
                Player_obj.SetActive(true);
                HidedCursor = true;
            }


            Animals.SetActive(true);
            Panel_Wave.GetComponent<Animator>().enabled = true;

            PlayerPrefs.SetInt("onEnemy", 1);

            for(int i = 0; i < FalseObjectList.Length; i ++)
            {
                FalseObjectList[i].gameObject.SetActive(false);
            }

            Camera_obj.SetActive(false);

        }

        if (timer >= Time_slider)
        {
            slider_wave.value -= 1;
            timer = 0;
        }

    }
}
