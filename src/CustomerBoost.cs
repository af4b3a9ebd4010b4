using UnityEngine;

public class CustomerBoost : Boosts
{
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt(GameConstants.levelNumber + 16,0) == 1)
        {
            transform.GetComponent<UnityEngine.UI.Image>().sprite = changeImage;
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }

    }

    public override void boostItem()
    {
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer,1);
        transform.GetChild(0).gameObject.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
