/*
 * Each frame, clears the prompt and casts a ray from the camera along its view direction, up to
 * distance units, against the interactable mask. If the hit object has an Interactable component
 * and nothing on obstructionMask lies between camera and hit point, it shows that object's prompt
 * in the current language. Pressing E under the same conditions calls the object's BaseInteract.
 * PlayerUI receives the text, and PauseGame disables this component while paused.
 */
using UnityEngine;
using TMPro;

public class PlayerInteract : MonoBehaviour
{
    public GameManager gm;
    public Camera cam;
    [SerializeField]
    private float distance;
    [SerializeField]
    private LayerMask mask;
    [SerializeField]
    private LayerMask obstructionMask;
    private PlayerUI playerUI;

    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        playerUI = GetComponent<PlayerUI>();
    }
    private void Update()
    {
        // Cleared first so the prompt vanishes as soon as the ray stops finding a usable object;
        // only the current language's label is cleared.
        playerUI.UpdateText(string.Empty);
        Ray ray = new Ray(cam.transform.position, cam.transform.forward);
        Debug.DrawRay(ray.origin, ray.direction * distance);
        RaycastHit hitInfo; // Variable to store what the ray hit
        if (Physics.Raycast(ray, out hitInfo, distance, mask)) // if we have hit something interactable
        {
            Interactable interactable = hitInfo.collider.GetComponent<Interactable>();
            // The linecast is a separate test against obstructionMask, so a wall between camera
            // and target hides the prompt even though the first ray, which tests only mask, passed
            // through it.
            if (hitInfo.collider.GetComponent<Interactable>() != null && !Physics.Linecast(cam.transform.position, hitInfo.point, obstructionMask))
            {
                if (gm.langType == 0)
                {
                    playerUI.UpdateText(interactable.promptMessage);
                }
                if (gm.langType == 1)
                {
                    playerUI.UpdateText(interactable.promptMessageJP);
                }
                if (gm.langType == 2)
                {
                    playerUI.UpdateText(interactable.promptMessageSC);
                }
                if (gm.langType == 3)
                {
                    playerUI.UpdateText(interactable.promptMessageKR);
                }
                if (gm.langType == 4)
                {
                    playerUI.UpdateText(interactable.promptMessageFR);
                }
                if (gm.langType == 5)
                {
                    playerUI.UpdateText(interactable.promptMessageSP);
                }
                if (gm.langType == 6)
                {
                    playerUI.UpdateText(interactable.promptMessageBR);
                }
                if (gm.langType == 7)
                {
                    playerUI.UpdateText(interactable.promptMessageIN);
                }
            }
            if (interactable != null && !Physics.Linecast(cam.transform.position, hitInfo.point, obstructionMask) && Input.GetKeyDown(KeyCode.E))
            {
               interactable.BaseInteract();
            }
        }
    }
}
