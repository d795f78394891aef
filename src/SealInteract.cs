/*
 * Activates a seal on interaction and reports it to SealCounter, which reveals the next stage.
 * Each use hides the current objective objects, sets the seal animator's sealActivated bool, hides
 * the pause-menu objective objects and shows their updated versions. It also shows the
 * inspector-set localized message on eight labels. A five-second timer shares
 * GameManager.overrideThis with the other interactables.
 */
using System.Collections;
using TMPro;
using UnityEngine;
public class SealInteract : Interactable
{
    public GameManager gm;
    public Animator sealAnim;
    public SealCounter sc;
    public GameObject[] objectiveObj;
    public GameObject[] pauseObjective;
    public GameObject[] pauseUpdate1;
    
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
    /// <summary>
    /// Kept per instance, so each seal in the scene counts once however often it is used.
    /// </summary>
    private bool sealActivated;
    
    private void Start()
    {
        gm = GameManager.gameManagerInstance;    
    }

    protected override void Interact()
    {
        for (int i = 0; i < objectiveObj.Length; i++)
        {
            objectiveObj[i].SetActive(false);
        }
        
        // Set on every use; setting a bool that is already true leaves the animator as it is.
        sealAnim.SetBool("sealActivated", true);
        // Each seal adds one, on its first use only. After four seals SealCounter enables the
        // restaurant, the gun trigger and the blocker.
        if (sealActivated == false)
        {
            sc.sealNum++;
            sealActivated = true;
        }
        
        for (int i1 = 0; i1 < pauseObjective.Length; i1++)
        {
            pauseObjective[i1].SetActive(false);
        }
        
        for (int i2 = 0; i2 < pauseUpdate1.Length; i2++)
        {
            pauseUpdate1[i2].SetActive(true);
        }
        
        // Unlike CaptainsStash and Distraction, no Update rewrites these strings, so every use
        // shows the same inspector text.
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
        
        // The timer starts only if no other interactable's timer holds the shared flag.
        if (!CR_running && !gm.overrideThis)
        {
            StartCoroutine(FadeText());
        }
    }
    
    IEnumerator FadeText()
    {
        gm.overrideThis = true;
        CR_running = true;
        yield return new WaitForSeconds(5f);
        gm.overrideThis = false;
        CR_running = false;
    }
}
