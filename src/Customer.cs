/*
 * Drives one customer through a visit. sendCustomerWithOrder resets state and tweens the customer
 * to its stay position; openOrderBox then pops the order box, and loadOrders shows each ordered
 * item before the patience timer starts. The timer counts timeOfCustomer down once a second, turns
 * the customer angry at half time and sends it away at zero. gotFood returns early while any order
 * slot is still active; once all are cleared it shows the reward, reports to the customer manager
 * and calls quitCustomer. quitCustomer walks the customer out, and sendNextCustomer frees the stay
 * position and asks the manager for the next customer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class Customer : MonoBehaviour
{
    [Header ("Manager")]
    public CustomerManager customerManager;
    public CustomerStayPosition customerStayPosition;

    [Header ("GameObjects")]
    public GameObject orderBox;
    public GameObject[] orders;
    public GameObject coinsParticles;
    public GameObject body;

    [Header ("Positions")]
    public Transform[] positionsOfCustomer;
    public Transform[] positionsOfMoveTargetImages;
    public Transform[] textPositions;

    [Header ("UI Stuff")]
    public Image patienceBar;
    public Image targetedImage;
    public Text coinsText;
    public Sprite[] imagesOfTarget;
    public Sprite[] bodySprites;

    [Header ("Other Variables")]
    public List<string> orderID;
    /// <summary>
    /// Seconds of patience left. It is restored from totalTime each visit and decremented by the
    /// timer coroutine.
    /// </summary>
    public float timeOfCustomer;
    public bool isTimeOut;
    public bool isWaiting;
    public bool isSent;
    public bool isAngery;
    public bool isMan;
    public int rewardOfItems;
    public int targetedNumber;
    public int dishesServed;
    public int totalTime;
    public bool isAutoOn;
    


    /// <summary>
    /// Kept so that a restart or a finished order can stop the running timer first.
    /// </summary>
    public Coroutine  timerCoroutineOfCustomer;


    // Start is called before the first frame update
    void Start()
    {
        // Read only in Start, so a later change to the saved flag, such as from
        // CustomerBoost.boostItem, does not reach a customer that has already started.
        if(PlayerPrefs.GetInt(GameConstants.autoOfCustomer,0) == 1)
        {
            isAutoOn = true;
        }
        else
        {
            isAutoOn = false;
        }
    }

    public void setTimeOfCustomer(int setTimer)
    {
        // Only stored here; resetThing copies it into timeOfCustomer, so this must be set before
        // sendCustomerWithOrder.
        totalTime = setTimer;
    }
    public void sendCustomerWithOrder(List<string> orderIDs,int targetedObjectNumber)
    {
        // Runs first to clear the previous visit's orders, reward, anger and time-out, and to
        // reactivate the object.
        resetThing();
        
        // Child 1 of body shows the face: bodySprites[0] on arrival, [1] in gotFood and [2] once
        // angry.
        body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[0];

        targetedNumber = targetedObjectNumber;

        targetedImage.enabled = false;

        // imagesOfTarget needs an entry at targetedObjectNumber, but the image is shown during the
        // wait only for value 2.
        targetedImage.sprite = imagesOfTarget[targetedObjectNumber];

        if(targetedObjectNumber == 2)
        {
            targetedImage.enabled = true;
        }


        // The order box opens only when the walk-in tween completes, which also stops the walking
        // animation.
        transform.DOMove(customerStayPosition.transform.position,customerStayPosition.timeToReachPosition).OnComplete(() =>
        {
            body.GetComponent<Animator>().enabled = false;
            openOrderBox();
        });

        // The IDs are copied into orderID, which loadOrders reads once the tween completes.
        for (int i = 0; i < orderIDs.Count; i++)
        {
            orderID.Add(orderIDs[i]);
        }
    }

    public void openOrderBox()
    {
        orderBox.SetActive(true);

        // Scales up to 1.1 and back, 0.2 s each. Only after both does it load the orders and start
        // the timer, stopping any earlier timer so that two never run at once.
        orderBox.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            {
                loadOrders();
                if(timerCoroutineOfCustomer != null)
                {
                    StopCoroutine(timerCoroutineOfCustomer);
                }

                timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
            });
        });
    }

    void loadOrders()
    {

        // Order i fills slot i, so orders needs at least as many slots as there are IDs.
        for (int i = 0; i < orderID.Count; i++)
        {
            orders[i].SetActive(true);
            if(orderID[i].Equals("A1") || orderID[i].Equals("A2"))
            {
                // A saved upgrade flag of 1 picks the upgraded sprite folder, otherwise the
                // default folder; the sprite file is named by the order ID.
                if(PlayerPrefs.GetInt(GameConstants.upgradePattyBurger+"1",0) == 1)
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade Images/"+orderID[i]);
                }
                else
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("GameImages/"+orderID[i]);
                }

                // The first time such an order appears, the flag is saved as 1 and the manager
                // plays the tutorial; Bun.OnPointerClick later reads this flag to close it.
                if(PlayerPrefs.GetInt(GameConstants.pattyBunToturial,0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.pattyBunToturial,1);
                    customerManager.playTutorialForPattyBun();
                }
            }
            if(orderID[i].Equals("B1") || orderID[i].Equals("B2"))
            {
                if(PlayerPrefs.GetInt(GameConstants.upgradeHotDogBurger+"2",0) == 1)
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade Images/"+orderID[i]);
                }
                else
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("GameImages/"+orderID[i]);
                }

                if(PlayerPrefs.GetInt(GameConstants.sausagesBunToturial,0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.sausagesBunToturial,1);
                    customerManager.playTutorialForSausagesBun();
                }
            }
            // Drink and fries orders follow the same upgrade-sprite and first-time tutorial
            // pattern.
            if(orderID[i].Equals("C1"))
            {
                if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses+"1",0) == 1)
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade Images/"+orderID[i]);
                }
                else
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("GameImages/"+orderID[i]);
                }
                if(PlayerPrefs.GetInt(GameConstants.coldDrinkToturial,0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.coldDrinkToturial,1);
                    customerManager.playTutorialForColdDrinkMachine();
                }
            }
            if(orderID[i].Equals("D1"))
            {
                if(PlayerPrefs.GetInt(GameConstants.unlockFriesPackets+"1",0) == 1)
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade Images/"+orderID[i]);
                }
                else
                {
                    orders[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("GameImages/"+orderID[i]);
                }
                if(PlayerPrefs.GetInt(GameConstants.friesToturial,0) == 0)
                {
                    PlayerPrefs.SetInt(GameConstants.friesToturial,1);
                    customerManager.playTutorialForFryer();
                }
            }

        }
    }

    public void getDishesAndSet()
    {
        // Counts the dishes handed over this visit; resetThing zeroes it and gotFood reports it.
        dishesServed++;
        
    }
    public void gotFood()
    {
        happySound();
        body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[1];
        // If any slot is still active, the order is incomplete, so only the happy face and sound
        // happen on this call.
        for (int i = 0; i < orders.Length; i++)
        {
            if(orders[i].activeSelf == true)
            {
                return;
            }
        }
        if(timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
        }

        // The manager drops this customer as soon as the last item is served, before the reward
        // tweens run.
        customerManager.removecustomerFromList(this);
        
        coinsParticles.SetActive(true);
        SoundManager._instance.coinsAddSound(1f);
        if(targetedNumber == 0)
        {
            coinsParticles.SetActive(true);
        }
        // The target image is shown for the reward unless this is a target-2 customer who became
        // angry.
        if(targetedNumber == 2 && isAngery == true)
        {
            targetedImage.enabled = false;
            
        }
        else
        {
            targetedImage.enabled = true;
        }
        coinsText.text = "+"+rewardOfItems.ToString();
        coinsText.enabled = true;
            
        // The text fades over 1 s while moving to textPositions[0]. On completion it is hidden,
        // restored to full alpha and snapped back to textPositions[1] for reuse.
        coinsText.DOFade(0f, 1f);
        // reward
        coinsText.transform.DOMove(textPositions[0].position,1f).OnComplete(() =>
        {
            coinsText.enabled = false;
            coinsText.DOFade(1f, 0);
            coinsText.transform.DOMove(textPositions[1].position,0f);
        });
        // wedget moving
        targetedImage.transform.DOMove(positionsOfMoveTargetImages[1].position,0.2f).OnComplete(() =>
        {
            targetedImage.transform.DOMove(positionsOfMoveTargetImages[2].position,0.4f).OnComplete(() =>
            {
                customerManager.getAndSetTargetesThing(rewardOfItems,dishesServed,isAngery);
                
                targetedImage.enabled = false;
                targetedImage.transform.DOMove(positionsOfMoveTargetImages[0].position,0.1f);
                quitCustomer();  
            });
        });

    }



    public void quitCustomer()
    {
        // Every order slot and its children is deactivated, leaving all slots inactive for the
        // next visit.
        isWaiting = false;
        for (int i = 0; i < orders.Length; i++)
        {
            orders[i].SetActive(false);
            for (int j = 0; j < orders[i].transform.childCount; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }

        offPatienceBar();

        orderBox.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            {
                orderBox.SetActive(false);
                body.GetComponent<Animator>().enabled = true;

                // The customer walks out to positionsOfCustomer[0] over timeToOutPosition, then
                // hides, snaps to positionsOfCustomer[1] and hands over to sendNextCustomer.
                transform.DOMove(positionsOfCustomer[0].position,customerStayPosition.timeToOutPosition).OnComplete(() =>
                {
                    body.GetComponent<Animator>().enabled = false;
                    transform.gameObject.SetActive(false);
                    coinsParticles.SetActive(false);
                    transform.DOMove(positionsOfCustomer[1].position,0f);
                    sendNextCustomer();
                });
            });
        });

    }

    public void angrySound()
    {
        if(isMan == true)
        {
            SoundManager._instance.maleAngrySound(1f);
        }
        else
        {
            SoundManager._instance.femaleAngrySound(1f);
        }
    }

    public void waitSound()
    {
        if(isMan == true)
        {
            SoundManager._instance.maleWaitingSound(1f);
        }
        else
        {
            SoundManager._instance.femaleWaitingSound(1f);
        }        
    }
    public void happySound()
    {
        if(isMan == true)
        {
            SoundManager._instance.maleHappySound(1f);
        }
        else
        {
            SoundManager._instance.femaleHappySound(1f);
        }        
    }
    public void sendNextCustomer()
    {
        // The null check keeps a repeated call from touching a stay position that was already
        // released.
        if(customerStayPosition != null)
        {
            customerStayPosition.isOccupied = false;
            customerManager.customerStayPositionIsFree();
            customerStayPosition = null;
        }
        
        isSent = false;
        orderID.Clear();
        // A timed-out customer and a served one take different manager calls. Only the served path
        // stops the timer, because on time-out the coroutine ends after calling quitCustomer.
        if(isTimeOut == true)
        {
            customerManager.timeOutSendNextCustomer();
        }
        else
        {
            if(timerCoroutineOfCustomer != null)
            {
                StopCoroutine(timerCoroutineOfCustomer);
            }
            customerManager.customerServedSendNextCustomer();   
        }
    }

    IEnumerator startTimerOfCustomer()
    {
        // Example: with timeOfCustomer at 20, halfTime is 10, so the customer turns angry after 10
        // ticks and leaves after 20; the bar tween spans the same 20 s.
        float halfTime = timeOfCustomer/2;
        isWaiting = true;
        patienceBar.transform.parent.gameObject.SetActive(true);
        // With auto on, the coroutine only shows the bar and marks the customer waiting, so the
        // customer never times out.
        if(isAutoOn == false)
        {
            patienceBar.DOFillAmount(0f,timeOfCustomer);
            while(true)
            {
                if(timeOfCustomer <= halfTime)
                {
                    // The isAngery check makes the sounds play once, but the face, flag and hidden
                    // target are reapplied on every later tick.
                    if(isAngery == false)
                    {
                        angrySound();  
                        Debug.Log("Angry customer "+this.transform.name) ;
                        SoundManager._instance.wrongPickSound(1f);  
                    }
                           
                    body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[2];

                    isAngery = true;
                    targetedImage.enabled = false;
                }
                if(timeOfCustomer <= 0)
                {
                    break;
                }
                // One tick per second; because the zero check comes before the wait, the loop
                // exits on the pass that finds zero.
                yield return new WaitForSeconds(1f);
                timeOfCustomer--;
            }
            angrySound();
            // This is set before quitCustomer so that sendNextCustomer, reached after the exit
            // tween, takes the time-out path.
            isTimeOut = true;
            quitCustomer();
            
        }
    }

    public void offPatienceBar()
    {
        patienceBar.transform.parent.gameObject.SetActive(false);
        // Killing with completion drains the fill, and resetting it to 1 makes the next visit
        // start full.
        patienceBar.DOKill(true);
        patienceBar.fillAmount = 1f;
    }
    
    public void resetThing()
    {
        // timeOfCustomer is consumed during a visit, so it is restored here from totalTime.
        timeOfCustomer = totalTime;
        rewardOfItems = 0;
        orderID.Clear();
        isTimeOut = false;
        isAngery = false;
        dishesServed = 0;

        transform.gameObject.SetActive(true);
        body.GetComponent<Animator>().enabled = true;
    }


// Update is called once per frame
    void Update()
    {
        
    }
}
