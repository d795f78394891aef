/*
 * Plays the seal's activation animation, raises the SecretSeal count on the first interaction
 * only, writes the message into every language text and triggers their animators, then holds the
 * shared GameManager flag overrideThis for five seconds. The GameManager comes from its static
 * instance in Start, so Interact relies on Start having run.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// Activates one seal, adds to the shared count once and shows its message in all eight language texts.
/// </summary>
public class SecretSealInteract : Interactable
{
    /// <summary>
    /// Any value set in the Inspector is replaced in Start.
    /// </summary>
    public GameManager gm;
    public SecretSeal ss;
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
    public Animator sealAnim;
    private bool CR_running;
    /// <summary>
    /// Stays true after the first Interact, so each seal object adds at most one to sealNum.
    /// </summary>
    private bool sealActivated;
    void Start(){
        gm = GameManager.gameManagerInstance;
    }
    void Update(){

    }
    protected override void Interact()
    {
        sealAnim.SetBool("sealActivated",true);
        if(!sealActivated){
            ss.sealNum+=1;
            sealActivated = true;
        }
        interactText.text = text;
        interactTextJP.text = textJP;
        interactTextSC.text = textSC;
        interactTextKR.text = textKR;
        interactTextFR.text = textFR;
        interactTextSP.text = textSP;
        interactTextBR.text = textBR;
        interactTextIN.text = textIN;
        // All eight language animators get the same isInterrupted trigger.
        m_Animator.SetTrigger("isInterrupted");
        m_AnimatorJP.SetTrigger("isInterrupted");
        m_AnimatorSC.SetTrigger("isInterrupted");
        m_AnimatorKR.SetTrigger("isInterrupted");
        m_AnimatorFR.SetTrigger("isInterrupted");
        m_AnimatorSP.SetTrigger("isInterrupted");
        m_AnimatorBR.SetTrigger("isInterrupted");
        m_AnimatorIN.SetTrigger("isInterrupted");
        CR_running = false;
        // CR_running was just cleared, so only gm.overrideThis decides here; while a five-second
        // hold runs, no new one starts.
        if (!CR_running && !gm.overrideThis){
            StartCoroutine(FadeText());
        }
    }

    IEnumerator FadeText()
    {
        // Setting the flag first blocks further FadeText starts from Interact until it clears
        // after five seconds.
        gm.overrideThis = true;
        CR_running = true;
        yield return new WaitForSeconds(5);
        gm.overrideThis = false;
        CR_running = false;
    }

}
