using UnityEngine;

/// <summary>
/// Allows firing once when the player enters; nothing resets it on exit, so another zone or the gun
/// itself must turn it off.
/// </summary>
public class CanFireTrigger : MonoBehaviour
{
    public GunSystem gs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gs.canFireGun = true;
        }
    }
}
