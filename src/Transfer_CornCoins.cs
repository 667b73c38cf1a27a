/*
 * Sells corn for coins at a rate that starts between 5 and 30. The rate is redrawn every 10
 * seconds between 2 and 20 and is shown in txt_transfer.
 */
using UnityEngine;
using UnityEngine.UI;
public class Transfer_CornCoins : MonoBehaviour
{
    public GameResources GameRes;
    public int CurrentResources;
    float timer_dif;
    public Text txt_transfer;

    // Start is called before the first frame update
    void Start()
    {
        CurrentResources = Random.Range(5, 31);
    }

    // Update is called once per frame
    void Update()
    {

        txt_transfer.text = "1 Corn = " + CurrentResources.ToString() + " Coins";

        timer_dif += 1 * Time.deltaTime;

        if(timer_dif >= 10)
        {
            CurrentResources = Random.Range(2, 21);
            timer_dif = 0;
        }

    }

    public void OnTransfer()
    {
        // Each call trades exactly one corn, and with no corn nothing changes.
        if(GameRes.CORN > 0)
        {
            GameRes.CORN -= 1;
            GameRes.COINS += CurrentResources;
        }
    }
}
