/*
 * Relays vegetable clicks to the game manager, upgrades every listed vegetable in one call, and
 * runs the vegetable tutorial.
 */
using UnityEngine;

public class VegitableManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("Scripts")]
    public Vegitables[] vegitables;

    public void clickeOnVegitable(GameObject vegi)
    {
        gameManager.clickeOnVegitable(vegi);
    }
    public void upgradeVegitable()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].upgradeItem();
        }
    }
    void Start()
    {
        
    }

    public void PlayTutorialForVegitable(string tutorialString)
    {
        // Any running tutorial is closed before the hand points at vegitables[0], which must
        // exist.
        Tutorial.instance.offTutorial();
        Tutorial.instance.MoveHandOnPositionAndClick(vegitables[0].gameObject);
        Tutorial.instance.typeWordOnDialogueOfCharacter(tutorialString);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
