/*
 * A slot that receives fries and is freed again by Fries.onServingAction. upgradeItem clears
 * isLocked once this slot's unlock flag is saved.
 */
using UnityEngine;
using DG.Tweening;
public class FriesHolder : MonoBehaviour
{
    [Header("Managers")]
    public FriesHolderManager friesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;
    
    void Start()
    {
        
    }

    public void upgradeItem()
    {
         if(PlayerPrefs.GetInt(GameConstants.unlockFriesPackets+unlockedNumber.ToString(),0) == 1)
        {
            isLocked = false;
        }
    }

    public void placeFriesOnPosition(GameObject fries)
    {
        isFree = false;
        // This back-reference lets the fries accept clicks and free this slot when it is served.
        fries.GetComponent<Fries>().friesHolder = this;
        fries.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem,scaleOfItem),0.4f);
        
    
        // The fries moves to movePosition in 0.2 s, then to the slot over timeToReach, and is
        // parented only after both moves finish, while the 0.4 s scale runs alongside.
        fries.transform.DOMove(movePosition.position,0.2f).OnComplete(() =>
        {
            fries.transform.DOMove(transform.position,timeToReach).OnComplete(() =>
            {
                fries.transform.SetParent(transform);

            });
        });
    }
}
