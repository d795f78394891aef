/*
 * Handles pickup of a single gasoline can. Update keeps eight localized message strings in step
 * with whether a can is already carried. Interact copies those strings into the matching on-screen
 * labels and fires each label's animator trigger. On the first pickup it also plays a sound, shows
 * the inventory icon and hides the world can. Carry state lives in the shared SingleUse flag,
 * which Generator clears when the can is poured in. GameManager.overrideThis acts as a shared
 * five-second lock, so only one message timer runs at a time across objects.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GasCan : Interactable
{
    public GameManager gm;
    public SingleUse su;
    public GameObject m_GasCan;
    public GameObject gasInv;
    [Space]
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
    private Animator m_Animator, m_AnimatorJP, m_AnimatorSC, m_AnimatorKR, m_AnimatorFR, m_AnimatorSP, m_AnimatorBR, m_AnimatorIN;
    //^^^^^ Text ^^^^^
    private bool CR_running;
    public AudioSource gasPickUp;

    private void Start()
    {
        // Replaces any Inspector-assigned GameManager with the singleton instance, and hides the
        // inventory icon until a can is picked up.
        gm = GameManager.gameManagerInstance;
        gasInv.SetActive(false);
    }

    private void Update()
    {
        // Rebuilt every frame so the strings already describe the outcome before Interact runs:
        // when false the next press is a pickup, and when true the player already holds a can.
        if (su.singleUseItem == false)
        {
            text = ("Picked up a can of gasoline.");
            textJP = ("ガソリンを手に入れた。");
            textSC = ("拿起一罐油桶。");
            textKR = ("연료통을 하나 집어들었다.");
            textFR = ("Vous avez ramassé un bidon d’essence.");
            textSP = ("Recogiste un bidón de gasolina.");
            textBR = ("Pegou um galão de gasolina.");
            textIN = ("Mengambil sebuah jerigen bensin.");
        }
        else if (su.singleUseItem == true)
        {
            text = ("I can't carry any more.");
            textJP = ("もう持てない。");
            textSC = ("我拿不了更多了。");
            textKR = ("더 이상은 들 수 없다.");
            textFR = ("Je ne peux pas en transporter davantage.");
            textSP = ("No puedo llevar más.");
            textBR = ("Não consigo carregar mais.");
            textIN = ("Aku tidak bisa membawa lebih banyak lagi.");
        }
    }
    protected override void Interact()
    {
        // Labels are filled from the strings Update prepared before the carry flag changes below,
        // so a first press shows the pickup message rather than the full-hands one.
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
        if (su.singleUseItem == false)
        {
            gasPickUp.Play();
            gasInv.SetActive(true);
            su.singleUseItem = true;
            CR_running = false;
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
            // Disabling the collider as well as the renderer keeps the player's raycast from
            // finding this can again, so each can object is picked up once.
            m_GasCan.GetComponent<Renderer>().enabled = false;
            m_GasCan.GetComponent<Collider>().enabled = false;
        }
        else // if already carrying a can
        {
            CR_running = false;
            // overrideThis is shared through GameManager, so while any object's five-second timer
            // holds it, no new timer starts here, though the labels were still updated above.
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
    }
    /// <summary>
    /// Holds the shared overrideThis flag for five seconds; WaitForSeconds counts scaled time, so
    /// while the game is paused with timeScale 0 the flag stays set.
    /// </summary>
    IEnumerator FadeText()
    {
        gm.overrideThis = true;
        CR_running = true;
        yield return new WaitForSeconds(5);
        gm.overrideThis = false;
        CR_running = false;
    }
}
