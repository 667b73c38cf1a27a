/*
 * Sandbox controls: the cursor is locked and hidden on start. Number keys 1 to 4 turn on the four
 * peasant objects, and keys 5 to 7 turn on the three enemies.
 */
using UnityEngine;

public class SandBox_Event : MonoBehaviour
{
    public GameObject Peasant1;
    public GameObject Peasant2;
    public GameObject Peasant3;
    public GameObject Peasant4;

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Keys only ever activate, and nothing here turns an object back off, so pressing a key
        // again has no further effect.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Peasant1.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Peasant2.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Peasant3.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Peasant4.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            Enemy1.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            Enemy2.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            Enemy3.SetActive(true);
        }
    }
}
