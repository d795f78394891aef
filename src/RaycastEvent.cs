/*
 * Casts a ray from this object's own position and facing each frame. When an unobstructed hit is
 * tagged RayEvent, it sends that object HitByRay, again on every frame the hit lasts.
 */
using UnityEngine;

public class RaycastEvent : MonoBehaviour
{
    [SerializeField]
    private LayerMask mask;
    [SerializeField]
    private LayerMask obstructionMask;
    [SerializeField]
    private float distance;

    void Update()
    {
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo, distance, mask)) // check if ray has hit something
        {
            if(!Physics.Linecast(transform.position, hitInfo.point, obstructionMask) && hitInfo.transform.tag == "RayEvent")
            {
                hitInfo.transform.SendMessage("HitByRay");
            }
        }
    }
}
