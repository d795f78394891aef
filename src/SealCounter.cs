/*
 * Polls the seal count that SealInteract raises and reveals objects stage by stage. The checks
 * test for equality, but SetActive persists, so seal2 stays shown after count one. Count two shows
 * seal3, count three shows seal4, and count four enables the restaurant, raycast trigger, blocker
 * and gun trigger once.
 */
using UnityEngine;

public class SealCounter : MonoBehaviour
{
    public int sealNum;
    public GameObject seal2;
    public GameObject seal3;
    public GameObject seal4;
    public GameObject canvasUpdate;
    public GameObject restaurantObj;
    public GameObject raycastEventTrigger;
    public GameObject gunBlocker;
    public GameObject gunTrigger;
    
    /// <summary>
    /// Makes the final stage run only once.
    /// </summary>
    public bool done;
    
    private void Start()
    {
        
    }

    private void Update()
    {
       if (sealNum == 1)
       {
           canvasUpdate.SetActive(true);
           seal2.SetActive(true);
       }

       if (sealNum == 2)
       {
           seal3.SetActive(true);
       }

       if (sealNum == 3)
       {
           seal4.SetActive(true);
       }

       if (sealNum == 4 && done == false)
       {
           restaurantObj.SetActive(true);
           raycastEventTrigger.SetActive(true);
           gunBlocker.SetActive(true);
           gunTrigger.SetActive(true);
           done = true;
       }
    }
}
