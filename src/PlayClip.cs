/*
 * Plays the assigned clip once at this object's position each time EventHandlerMethod is called.
 */
using UnityEngine;

public class PlayClip : MonoBehaviour {    
    public AudioClip clip;

    public void EventHandlerMethod()
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }

}
