/*
 * On interaction, writes the eight inspector-set localized strings to the eight labels, fires
 * isInterrupted on each label's animator, and starts a five-second timer that holds
 * GameManager.overrideThis. The other interactables share that flag, so only one timer from any of
 * them runs at a time.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class GeneralInteract : Interactable
{
    public GameManager gm;
    
    public TextMeshProUGUI interactText;
    public TextMeshProUGUI interactTextJP;
    public TextMeshProUGUI interactTextSC;
    public TextMeshProUGUI interactTextKR;
    public TextMeshProUGUI interactTextFR;
    public TextMeshProUGUI interactTextSP;
    public TextMeshProUGUI interactTextBR;
    public TextMeshProUGUI interactTextIN;
    
    public string text;
    public string textJP;
    public string textSC;
    public string textKR;
    public string textFR;
    public string textSP;
    public string textBR;
    public string textIN;
    
    [SerializeField]
    private Animator m_Animator;
    [SerializeField]
    private Animator m_AnimatorJP;
    [SerializeField]
    private Animator m_AnimatorSC;
    [SerializeField]
    private Animator m_AnimatorKR;
    [SerializeField]
    private Animator m_AnimatorFR;
    [SerializeField]
    private Animator m_AnimatorSP;
    [SerializeField]
    private Animator m_AnimatorBR;
    [SerializeField]
    private Animator m_AnimatorIN;
    
    private bool CR_running;

    private void Start()
    {
        // Takes the GameManager from its static instance, replacing any value set in the
        // inspector.
        gm = GameManager.gameManagerInstance;
    }

    protected override void Interact()
    {
        interactText.text = text;
        interactTextJP.text = textJP;
        interactTextSC.text = textSC;
        interactTextKR.text = textKR;
        interactTextFR.text = textFR;
        interactTextSP.text = textSP;
        interactTextBR.text = textBR;
        interactTextIN.text = textIN;
        
        m_Animator.SetTrigger("isInterrupted");
        m_AnimatorJP.SetTrigger("isInterrupted");
        m_AnimatorSC.SetTrigger("isInterrupted");
        m_AnimatorKR.SetTrigger("isInterrupted");
        m_AnimatorFR.SetTrigger("isInterrupted");
        m_AnimatorSP.SetTrigger("isInterrupted");
        m_AnimatorBR.SetTrigger("isInterrupted");
        m_AnimatorIN.SetTrigger("isInterrupted");
        
        CR_running = false;
        
        if (!CR_running && !gm.overrideThis)
        {
            StartCoroutine(FadeText());
        }
    }
    
    /// <summary>
    /// Unlike the timer in GeneralPickUp, this one leaves the labels alone; it only blocks other
    /// timers for five seconds while the shared flag is true.
    /// </summary>
    IEnumerator FadeText()
    {
        gm.overrideThis = true;
        CR_running = true;
        yield return new WaitForSeconds(5f);
        gm.overrideThis = false;
        CR_running = false;
    }
}
