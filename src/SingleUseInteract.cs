/*
 * Tracks progress toward a goal count and fires a level fade once the count is reached, checked
 * when the player interacts. CaptainsStash sets amountYouHave to one when the food is taken. Until
 * the count reaches toNextLevel, Update keeps a localized prompt ready, and Interact shows it on
 * the eight labels with the shared five-second timer. When the count equals toNextLevel, the
 * prompt becomes empty and the next interaction fires the fade animator once.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class SingleUseInteract : Interactable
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
    private Animator fadeAnimator;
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
    
    public bool singleUseItem;
    public int amountYouHave;
    public int toNextLevel;
    
    /// <summary>
    /// Cleared after the fade fires, so later interactions do nothing.
    /// </summary>
    public bool progressCheck = true;

    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        singleUseItem = false;
        amountYouHave = 0;
    }

    private void Update()
    {
        // These are two separate checks, so a count above toNextLevel matches neither and the last
        // strings set stay in place.
        if (amountYouHave < toNextLevel)
        {
            text = "I have to get him something to eat.";
            textJP = "あいつに何か持っていってやらないと";
            textSC = "我得给他弄点吃的。";
            textKR = "먹을 걸 좀 가져다 줘야겠어.";
            textFR = "Je dois lui trouver quelque chose à manger.";
            textSP = "Tengo que buscarle algo de comer.";
            textBR = "Tenho que achar algo para ele comer.";
            textIN = "Aku harus membawakannya sesuatu untuk dimakan.";
        }

        if (amountYouHave == toNextLevel)
        {
            text = "";
            textJP = "";
            textSC = "";
            textKR = "";
            textFR = "";
            textSP = "";
            textBR = "";
            textIN = "";
        }
    }
    protected override void Interact()
    {
        // Example with toNextLevel 1: at count 0 the prompt shows. After CaptainsStash sets the
        // count to 1, the next interaction skips this block and reaches the fade check below.
        if (amountYouHave < toNextLevel)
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
        // Tests for equality only, so a count that goes past toNextLevel never fires the fade.
        if (amountYouHave == toNextLevel && progressCheck)
        {
            LevelFade();
            progressCheck = false;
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
    
    /// <summary>
    /// Public; fires toAnim on fadeAnimator without checking progressCheck.
    /// </summary>
    public void LevelFade()
    {
        fadeAnimator.SetTrigger("toAnim");
    }
}
