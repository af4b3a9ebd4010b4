/*
 * Handles taps on a meat item on the counter. A tap on the raw, unburnt source item makes a
 * smaller clone under it, prices it and gives it to MeatManager to put on a stove. A tap on a
 * cooked item moves it into a bun, but only if the manager reports a bun is placed. A tap on a
 * burnt item frees its stove, then moves it to the trash and destroys it. occupiesStove links an
 * item to the Stove it cooks on, and doFreeStove clears that link.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Meat : TappingItems{

	[Header("Managers")]
	public MeatManager meatManager;

	[Header("Scripts")]
	public Stove occupiesStove;

	[Header("GameObjects")]
	public GameObject itemClone;
	public GameObject trashObject;

	[Header("UI Stuff")]
	public Sprite[] imagesTransforamtion;
	public Sprite[] simpleImages;
	public Sprite[] burgerUpgradedImages;
	public Sprite[] meatUpgradedImages;
    public Sprite bunMeatImage;
    public Sprite bunMeatUpgradedImage;
    public Sprite bunBurgerUpgradedImage;
    public Sprite simpleMeatImage;
    public Sprite simpleRawImage;
    public Sprite meatUpgradedRawImage;
    public Sprite meatBurgerUpgradedRawImage;
    [Header("Other Variables")]
	public bool isCooked;
	public bool isBurnt;
	public int unlockedNumber;

	void  Start () {
	
	}

	public virtual void setPriceOfItem(GameObject meat)
	{
		
	}

	public override  void OnPointerClick (PointerEventData eventData)
	{
		if(isClickable && isBurnt == false && isCooked == false)
		{
            
            Tutorial.instance.offTutorial();

			itemClone = Instantiate(this.gameObject , this.transform.position , Quaternion.identity);
			// The clone is made unclickable so that tapping it cannot make more copies through
			// this branch. The cooked and burnt branches do not check isClickable.
			itemClone.GetComponent<Meat> ().isClickable = false;
			itemClone.transform.SetParent (this.transform);
            // Sprite index 1 goes on the first child and index 0 on the root, so
            // imagesTransforamtion needs at least two entries.
            itemClone.transform.GetChild(0).GetComponent<Image>().sprite = imagesTransforamtion[1];
            itemClone.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
            itemClone.GetComponent<Image>().sprite = imagesTransforamtion[0];
			itemClone.GetComponent<Image>().SetNativeSize ();
			itemClone.transform.localScale = new Vector3 (0.7f , 0.7f , 0.7f);
			setPriceOfItem (itemClone);
			meatManager.assignMeatToStove (itemClone);
		}
		else if(isCooked == true && meatManager.isBunPlaced(this.gameObject) == true)
        {
            Tutorial.instance.offTutorial();
            meatManager.placeMeatInbun(this.transform.gameObject);
		}
		else if(isBurnt == true)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.trashSound(1);
			// The stove is freed right away, before the 0.3 second move to the trash finishes and
			// the object is destroyed.
			doFreeStove ();
			this.transform.DOMove (trashObject.transform.position, 0.3f).OnComplete(()=> 
				{
					Destroy (this.transform.gameObject);
				}
			);
		}
	}

	public virtual void upgradeItem()
	{
	}

	/// <summary>
	/// If occupiesStove is set, stops the item's animation and resets the stove's timer: it kills
	/// the fill tween, restores the 0.7 scale and hides the timer. It then marks the stove free,
	/// turns off the smoke and stops the burn coroutine. Clearing the reference makes any later
	/// call do nothing.
	/// </summary>
	public void doFreeStove()
	{
		if(occupiesStove != null)
		{
            GetComponent<Animation>().Stop();
            occupiesStove.timer.transform.GetChild(0).GetComponent<Image>().DOKill();
			occupiesStove.timer.transform.localScale =  new Vector3(0.7f , 0.7f , 0.7f);
            occupiesStove.timer.SetActive(false);
            occupiesStove.isFree = true;
			occupiesStove.disableSmoke ();
            occupiesStove.stopBurnCoroutine();
            occupiesStove = null;
        }
	}

	void  Update () {
	
	}
	
}
