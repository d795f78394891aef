/*
 * Picks up an object: interaction plays a sound, hides the object's renderer and collider, and
 * shows one message that clears after five seconds. The message is skipped while this component's
 * own timer, or any other timer holding GameManager.overrideThis, is running.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class GeneralPickUp : Interactable
{
    public GameManager gm;
    public GameObject m_Object;
    public TextMeshProUGUI interactText;
    public string text;
    
    [SerializeField]
    private Animator m_Animator;
    
    private bool CR_running;

    public AudioSource pickUpSound;
    
    private void Start()
    {
        gm = GameManager.gameManagerInstance;
    }

    private void Update()
    {
        interactText = interactText.GetComponent<TextMeshProUGUI>();
        // Each frame, the serialized animator is replaced by the Animator on the text label's
        // GameObject.
        m_Animator = interactText.GetComponent<Animator>();

        pickUpSound = pickUpSound.GetComponent<AudioSource>();
    }

    protected override void Interact()
    {
        pickUpSound.Play();
        
        if (!CR_running && !gm.overrideThis)
        {
            StartCoroutine(FadeText());
        }
        
        // The object stays active; only its rendering and its collider are turned off.
        m_Object.GetComponent<Renderer>().enabled = false;
        m_Object.GetComponent<Collider>().enabled = false;
    }
    
    IEnumerator FadeText()
    {
        CR_running = true;
        gm.overrideThis = true;
        
        // Rebind resets the animator before the trigger, so the fade replays from its start.
        m_Animator.Rebind();
        m_Animator.SetTrigger("isFading");
        interactText.text = text;
        
        yield return new WaitForSeconds(5f);
        gm.overrideThis = false;
        interactText.text = "";
        CR_running = false;
    }
}
