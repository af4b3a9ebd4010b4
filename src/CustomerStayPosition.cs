/*
 * A spot where a customer stands. Customer reads its travel times and clears isOccupied when it
 * leaves.
 */
using UnityEngine;

public class CustomerStayPosition : MonoBehaviour
{
    [Header("Managers")]
    public CustomerManager customerManager;

    public bool isOccupied;
    public float timeToReachPosition;
    public float timeToOutPosition;

    
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
