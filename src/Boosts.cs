/*
 * A tappable boost entry. When unlocked, a click hands this boost's GameObject to the boosts
 * manager; otherwise it shows the unlock-requirement text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boosts : MonoBehaviour
{
    [Header("Manager")]
    public BoostsManager boostsManager;
    
    [Header ("UI")]
    public Sprite changeImage;

    [Header ("Other Variable")]
    public int priceOfBoost;
    public bool unlocked;

    public string textForStatemt;
    public string unlockReqString;

    void Start()
    {
        
    }

    public void clickOnBoost()
    {
        if(unlocked == true)
        {
            boostsManager.clickOnBoosts(this.gameObject);
        }
        else
        {
            boostsManager.showInformation(unlockReqString);
        }
    }

    /// <summary>
    /// Empty here; derived boosts supply their effect by overriding it.
    /// </summary>
    public virtual void boostItem()
    {

    }
}
