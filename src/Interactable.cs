using UnityEngine;

/// <summary>
/// Base of everything the player can use. PlayerInteract shows the prompt for gm.langType and calls
/// BaseInteract when E is pressed.
/// </summary>
public abstract class Interactable : MonoBehaviour
{
    public string promptMessage;
    public string promptMessageJP;
    public string promptMessageSC;
    public string promptMessageKR;
    public string promptMessageFR;
    public string promptMessageSP;
    public string promptMessageBR;
    public string promptMessageIN;

    public void BaseInteract()
    {
        Interact();
    }

    protected abstract void Interact();
}
