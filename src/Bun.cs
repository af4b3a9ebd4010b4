/*
 * Turns a tap on a bun into a set of cloned bun pieces that go to the bun manager. While
 * clickable, it clones its own GameObject once per bunObjects slot, gives each clone the sprite
 * with the same index and parents it under parent. It then names and prices the clones by whether
 * a SausagesBun component is on this bun, treating it otherwise as a PattyBun.
 */
using UnityEngine; 
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Bun : TappingItems
{
    [Header("Managers")]
    public BunManager bunManager;

    [Header("GameObjects")]
    public GameObject[] bunObjects;
    public GameObject parent;

    [Header("UI Stuff")]
    public Sprite[] bunImages;
    public Sprite[] upgradedBunImage;
    public Sprite upgradeRawImage;

    [Header("other Variables")]
    public int unlockedNumber;
  
    void Start()
    {
        
    }

    public virtual void upgradeItem()
    {

    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if(isClickable == true)
        {
            for (int i = 0; i < bunObjects.Length; i++)
            {
                // Each slot gets a full copy of this bun, so bunImages needs at least as many
                // entries as bunObjects.
                bunObjects[i] = Instantiate(this.gameObject,transform.position,Quaternion.identity);
                bunObjects[i].GetComponent<Image>().sprite = bunImages[i];
                bunObjects[i].transform.SetParent(parent.transform);
                bunObjects[i].transform.localScale = Vector3.one;
                bunObjects[i].GetComponent<Image>().SetNativeSize();
                // Clones stop taking raycasts, so further taps land on the original bun.
                bunObjects[i].GetComponent<Image>().raycastTarget = false;
            }
            
            if(transform.GetComponent<SausagesBun>() != null)
            {
                // Customer.loadOrders saves this flag as 1 when such an order first appears, so
                // the tutorial is turned off on this tap and on every later one.
                if(PlayerPrefs.GetInt(GameConstants.sausagesBunToturial,0) == 1)
                {
                    Tutorial.instance.offTutorial();
                }
                
                // Only the second clone is priced, and indexes 0 and 1 are used, so at least two
                // slots are needed.
                bunObjects[1].GetComponent<SausagesBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_HOT_DOG;

                bunObjects[0].GetComponent<SausagesBun>().nameOfItem = "B-B";
                bunObjects[1].GetComponent<SausagesBun>().nameOfItem = "B-F";
            }
            else
            {
                if(PlayerPrefs.GetInt(GameConstants.pattyBunToturial,0) == 1)
                {
                    Tutorial.instance.offTutorial();
                }
                bunObjects[1].GetComponent<PattyBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY_BUN;

                bunObjects[0].GetComponent<PattyBun>().nameOfItem = "B-D";
                bunObjects[1].GetComponent<PattyBun>().nameOfItem = "B-U";
            }
            bunManager.clickOnBun(bunObjects);
        }
        
    }
    void Update()
    {
        
    }
}
