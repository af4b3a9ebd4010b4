/*
 * Manages one slot for a finished glass. It marks itself busy, links the glass back to itself, and
 * animates the glass through an intermediate point before parenting it.
 */
using UnityEngine;
using DG.Tweening;

public class GlassHolder : MonoBehaviour
{
    [Header("Managers")]
    public GlassHolderManager glassHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    
    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float timeToReach;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem() {
        if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + unlockedNumber,0) == 1) {
            // Checks the saved flag for this holder's own number, so each holder unlocks on its
            // own.
            isLocked = false;
        }
    }

    
    public void placeGlassOnPosition(GameObject glass)
    {
        isFree = false;
        glass.GetComponent<Glass>().glassHolder = this;
        // Clones arrive at scale 0.5, so this grows them to full size while they move.
        glass.transform.DOScale(Vector3.one, 0.5f);

        glass.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
        {

            // The glass is reparented only on arrival, so until then it moves in world space.
            glass.transform.DOMove(transform.position, timeToReach).OnComplete(() =>
            {
                glass.transform.SetParent(this.transform);
            });

        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
