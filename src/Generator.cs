/*
 * Lets the player refuel a generator with the carried can. Update chooses one of four localized
 * message sets from two flags: whether a can is carried (the shared SingleUse flag set by GasCan)
 * and whether this generator is already fueled. Interact shows that message on all eight labels,
 * triggers their animators and, in one case, consumes the can. Refueling clears the carry flag,
 * hides the inventory icon and counts the fill in su.amountYouHave. Because gassedUp lets each
 * generator accept only one can, the count grows by one per generator. Message timing shares the
 * five-second GameManager.overrideThis lock with other interactables.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Generator : Interactable
{
    public GameManager gm;
    public SingleUse su;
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
    public GameObject gasInv;
    private bool CR_running;
    /// <summary>
    /// Set only by Interact once a can has been poured in; after that this generator refuses
    /// further cans.
    /// </summary>
    public bool gassedUp;
    public AudioSource gennieGas;

    private void Start()
    {
        gm = GameManager.gameManagerInstance;
        // Each generator starts empty, regardless of the value set in the Inspector.
        gassedUp = false;
    }

    private void Update()
    {
        // Four cases: for example, carrying a can at an empty generator gives the
        // put-the-gasoline-in text, while carrying one at a full generator tells the player to
        // find another, and the can is kept.
        if (su.singleUseItem == true)
        {
            if (gassedUp == false)
            {
                text = ("I put the gasoline in the generator.");
                textJP = ("発電機に給油した。");
                textSC = ("我给发电机加了油。");
                textKR = ("발전기에 연료를 넣었다.");
                textFR = ("J’ai versé l’essence dans la génératrice.");
                textSP = ("Eché la gasolina en el generador.");
                textBR = ("Eu coloquei gasolina no gerador.");
                textIN = ("Aku menaruh bensin di generator.");
            }
            else if (gassedUp == true)
            {
                text = ("This generator is full. I'll have to find another one.");
                textJP = ("この発電機はもういっぱいだ。他のを探そう。");
                textSC = ("发电机已经装满油了。我得再找其他发电机。");
                textKR = ("이 발전기에는 연료가 가득 차 있다. 다른 녀석을 찾아야겠어.");
                textFR = ("Cette génératrice est pleine. Je vais devoir en trouver une autre.");
                textSP = ("Este generador está lleno. Tengo que encontrar otro.");
                textBR = ("Este gerador está cheio. Tenho que encontrar outro.");
                textIN = ("Bensin generator ini telah penuh. Aku harus mencari generator lain.");
            }
        }
        else if (su.singleUseItem == false)
        {
            if (gassedUp == false)
            {
                text = ("I need gasoline to fill the generator.");
                textJP = ("ガソリンが足りない。");
                textSC = ("我需要汽油来给发电机加油。");
                textKR = ("발전기에 채울 연료가 있어야 해.");
                textFR = ("J’ai besoin d’essence pour remplir la génératrice.");
                textSP = ("Necesito gasolina para llenar el generador.");
                textBR = ("Preciso de gasolina para encher o tanque.");
                textIN = ("Aku membutuhkan bensin untuk mengisi generator.");
            }
            else if (gassedUp == true)
            {
                text = ("This generator is already full of gasoline.");
                textJP = ("この発電機は満タンだ。");
                textSC = ("这台发电机已经装满了汽油。");
                textKR = ("이 발전기에는 이미 연료가 가득 찼어.");
                textFR = ("Cette génératrice est déjà pleine d’essence.");
                textSP = ("Ya este generador está lleno de gasolina.");
                textBR = ("Este gerador já está cheio de gasolina.");
                textIN = ("Bensin generator ini telah penuh.");
            }
        }
    }
    protected override void Interact()
    {
        // Copied before the state changes below, so the press that fuels the generator shows the
        // refuel message and the next press shows the already-full text.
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

        if (su.singleUseItem == true) // IF CAN
        {
            // Only an empty generator consumes the can. Clearing the flag lets another can be
            // picked up, and amountYouHave rises by one, e.g. from 2 to 3 at the third generator
            // fueled.
            if(gassedUp == false)
            {
                gennieGas.Play();
                gasInv.SetActive(false);
                su.singleUseItem = false;
                su.amountYouHave++;
                gassedUp = true;
            }
            CR_running = false;
            // The timer is attempted in every branch; if another object still holds the
            // five-second lock, the message is shown but no new timer starts.
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
        else if (su.singleUseItem == false) // IF NO CAN
        {
            CR_running = false;
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
    }
    /// <summary>
    /// Same five-second hold as in GasCan, measured in scaled time, so pausing extends it.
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
