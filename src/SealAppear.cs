/*
 * When a Player-tagged collider enters, shows sealObj and turns this trigger object off.
 */
using UnityEngine;

public class SealAppear : MonoBehaviour
{
    public GameObject sealObj;
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag=="Player"){
            sealObj.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
