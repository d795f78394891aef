/*
 * Toggles a door between open and closed on each interaction, setting the named animator bool and
 * playing the matching sound.
 */
using TMPro;
using UnityEngine;

public class Doors : Interactable
{
    [SerializeField]
    private Animator doorAnim;
    public string animBoolName;
    /// <summary>
    /// The first interaction flips this value, so its inspector value decides whether that first
    /// use opens or closes the door.
    /// </summary>
    public bool isDoorOpen;

    public AudioSource doorOpen;
    public AudioSource doorClose;
    
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    protected override void Interact()
    {
        if (isDoorOpen)
        {
            doorAnim.SetBool(animBoolName, false);
            doorClose.Play();
            isDoorOpen = false;
        }
        else
        {
            doorAnim.SetBool(animBoolName, true);
            doorOpen.Play();
            isDoorOpen = true;
        }
    }
}
