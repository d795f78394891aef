/*
 * Reveals seals in sequence as sealNum rises: each count activates the next seal, and at four the
 * restaurant object is swapped for the mystery object and the sand trigger appears.
 */
using UnityEngine;

public class SecretSeal : MonoBehaviour
{
    public int sealNum;
    public GameObject seal2;
    public GameObject seal3;
    public GameObject seal4;
    public GameObject restaurantObj;
    public GameObject mysteryObj;
    public GameObject sandTrigger;
    public bool done;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(sealNum==1){
            seal2.SetActive(true);
        }
        if(sealNum==2){
            seal3.SetActive(true);
        }
        if(sealNum==3){
            seal4.SetActive(true);
        }
        // done keeps the swap from repeating on later frames.
        if(sealNum==4&&!done){
            restaurantObj.SetActive(false);
            mysteryObj.SetActive(true);
            sandTrigger.SetActive(true);
            done = true;
        }
    }
}
