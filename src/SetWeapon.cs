using UnityEngine;

/// <summary>
/// Sets the starting weapon for a scene; it writes both ids so a crate swap in that scene starts
/// from this weapon.
/// </summary>
public class SetWeapon : MonoBehaviour
{
    public GameManager gm;
    public int weaponSet;
    // Start is called before the first frame update
    void Start()
    {
        gm = GameManager.gameManagerInstance;
        gm.currentWeapon = weaponSet;
        gm.lastSavedWeapon = weaponSet;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
