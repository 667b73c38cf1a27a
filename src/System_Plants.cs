using UnityEngine;
using UnityEngine.UI;

public class System_Plants : MonoBehaviour
{
    public GameResources GameRes;

    public GameObject Panel_Shop;
    public GameObject Panel_CollectPlants;
    int i_collect;
    int i_plant;
    public int PlusCorn;


    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        // Both panels are rebuilt from PlayerPrefs every frame. This overrides any SetActive made
        // elsewhere in the same frame.
        i_collect = PlayerPrefs.GetInt("i_CollectPlants");
        i_plant = PlayerPrefs.GetInt("i_plants");

        if (i_plant == 0)
        {
            Panel_Shop.SetActive(true);
        }
        else
        {
            Panel_Shop.SetActive(false);
        }

        if(i_collect == 1)
        {
            Panel_CollectPlants.SetActive(true);
        }
        else
        {
            Panel_CollectPlants.SetActive(false);
        }
    }

    /// <summary>
    /// This costs 50 coins and does nothing when fewer are held.
    /// </summary>
    public void BuyCorn()
    {
        if(GameRes.COINS >= 50)
        {
            GameRes.COINS -= 50;
            Panel_Shop.SetActive(false);
            PlayerPrefs.SetInt("i_plants", 1);
        }
    }

    /// <summary>
    /// A well makes PlantEvent grow the corn faster. Nothing names a price for it, so it is free.
    /// </summary>
    public void BuildWell()
    {
        PlayerPrefs.SetInt("onWell", 1);
    }

    public void Collect_Plants()
    {
        // Resetting "i_plants" to 0 makes PlantEvent hide and shrink the corn.
        PlayerPrefs.SetInt("i_plants", 0);

        GameRes.CORN += PlusCorn;

        PlayerPrefs.SetInt("i_CollectPlants", 0);
    }
}
