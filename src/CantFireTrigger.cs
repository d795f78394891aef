using UnityEngine;

/// <summary>
/// Disables firing once on entry only; leaving this zone does not restore it.
/// </summary>
public class CantFireTrigger : MonoBehaviour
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
            gs.canFireGun = false;
        }
    }
}
