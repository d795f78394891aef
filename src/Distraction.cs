/*
 * Turns a generator off when the player interacts with it and records that in isDistracting, which
 * CaptainsStash reads and TurnOffDistraction clears. Update picks the localized message from that
 * flag every frame, and Interact writes it to eight labels and restarts their animators. The first
 * interaction while the generator runs sets the generator animator's bool, swaps the objective and
 * pause-menu objects, and replaces the running-generator scene objects with their switched-off
 * versions. Every interaction can start the five-second FadeText timer, which holds the shared
 * GameManager.overrideThis flag.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class Distraction : Interactable
{
    public GameManager gm;
    public Animator genAnim;
    public GameObject canvasObjective1;
    public GameObject canvasObjective2;
    public GameObject[] canvasObjective;
    public GameObject[] pauseObjective;
    public GameObject[] pauseObjUpdate1;
    public GameObject[] pauseObjUpdate2;
    public GameObject motor_generator;
    public GameObject generator_turnoff;
    public GameObject sphere;
    public GameObject spotlight2;
    
    /// <summary>
    /// True once the generator has been switched off here; TurnOffDistraction sets it back to
    /// false.
    /// </summary>
    public bool isDistracting;
    /// <summary>
    /// Stops canvasObjective2 from being shown again if the generator is switched off a second time
    /// after TurnOffDistraction restores it.
    /// </summary>
    public bool oneTime;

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
        gm = GameManager.gameManagerInstance;   
    }
    
    /// <summary>
    /// The flag flips only at the end of Interact, so the first switch-off shows the
    /// has-been-turned-off line and later interactions show the already-off line.
    /// </summary>
    private void Update()
    {
        if (isDistracting)
        {
            text = "The generator is already turned off.";
            textJP = "この発電機はすでに切れている";
            textSC = "发电机已关闭。";
            textKR = "발전기는 이미 꺼져 있다.";
            textFR = "La génératrice est déjà éteinte.";
            textSP = "Ya el generador está apagado.";
            textBR = "O gerador já está desligado.";
            textIN = "Generator ini telah dimatikan.";
        }

        else
        {
            text = "The generator has been turned off.";
            textJP = "発電機を切った";
            textSC = "已关闭发电机。";
            textKR = "발전기는 꺼진 상태다.";
            textFR = "La génératrice a été éteinte.";
            textSP = "El generador ha sido apagado.";
            textBR = "O gerador foi desligado.";
            textIN = "Generator telah dimatikan.";
        }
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
        
        if (!isDistracting)
        {
            CR_running = false;
            
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }

            // TurnOffDistraction clears this same animator bool when it restores the generator.
            genAnim.SetBool("isDistracting", true);
            
            for (int i = 0; i < canvasObjective.Length; i++)
            {
                canvasObjective[i].SetActive(false);
            }

            canvasObjective1.SetActive(false);

            if (!oneTime)
            {
                canvasObjective2.SetActive(true);
                oneTime = true;
            }
            
            for (int i1 = 0; i1 < pauseObjective.Length; i1++)
            {
                pauseObjective[i1].SetActive(false);
            }
            
            for (int i2 = 0; i2 < pauseObjUpdate1.Length; i2++)
            {
                pauseObjUpdate1[i2].SetActive(false);
            }
            
            for (int i3= 0; i3 < pauseObjUpdate2.Length; i3++)
            {
                pauseObjUpdate2[i3].SetActive(true);
            }

            // These four objects are the ones TurnOffDistraction reverses; the UI objects changed
            // above are not restored there.
            motor_generator.SetActive(false);
            generator_turnoff.SetActive(true);
            sphere.SetActive(true);
            spotlight2.SetActive(false);
            
            // Set last, so the messages for this interaction were chosen while the generator still
            // counted as running.
            isDistracting = true;
        }
        else
        {
            CR_running = false;
            
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
    }
    
    /// <summary>
    /// While this shared flag is true, none of the interactables here starts a new timer.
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
