/*
 * Handles interaction with a stash, and the result depends on the generator state held by a
 * Distraction component. Every frame, Update rebuilds eight localized messages from
 * ds.isDistracting and sui.amountYouHave. Interact copies those messages into the eight labels and
 * restarts their animators. While the generator runs, interacting updates the objective UI; once
 * it is off, interacting sets the SingleUseInteract counter to one and reveals the food item.
 * FadeText holds GameManager.overrideThis true for five seconds, and the other interactables check
 * that same flag, so a new timer starts only after the previous one ends.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class CaptainsStash : Interactable
{
    public Distraction ds;
    public GameManager gm;
    public SingleUseInteract sui;
    public GameObject canvasUpdate;
    public GameObject foodInv;
    public GameObject[] objective;
    public GameObject[] pauseObjective;
    public GameObject[] pauseObjUpdate;

    public AudioSource objSound;
    /// <summary>
    /// Guards the one-time objective and pause-menu update in the generator-running branch; it is
    /// cleared on first use and never set back here.
    /// </summary>
    public bool firstTimeInteract = true;
    /// <summary>
    /// Set after the first pickup, so the sound plays and foodInv is shown only once.
    /// </summary>
    public bool secondTimeInteract;
    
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
        // The food item starts hidden and appears only after the first pickup while the generator
        // is off.
        foodInv.SetActive(false);
    }

    private void Update()
    {
        if (ds.isDistracting)
        {
            text = "Picked up a can of food.";
            textJP = "缶詰を手に入れた。";
            textSC = "拿起一罐食物。";
            textKR = "음식 캔을 집어들었다.";
            textFR = "Vous avez ramassé de la nourriture en conserve.";
            textSP = "Recogiste comida.";
            textBR = "Pegou uma lata de comida.";
            textIN = "Mengambil sekaleng makanan.";
        }
        
        else
        {
            text = "AOKI\nIshikawa! Get to bed before I report you!";
            textJP = "アオキ\nなにをしている、イシカワァ！司令に報告するぞッ！";
            textSC = "青木\n石川！滚回床上去，不然我就举报你了！";
            textKR = "아오키\n이시카와! 상부에 보고하기 전에 어서 자러 가도록!";
            textFR = "AOKI\nIshikawa! Vas te coucher avant que je te dénonce!";
            textSP = "AOKI\n¡Ishikawa! ¡Métete a la cama antes de que te reporte!";
            textBR = "AOKI\nIshikawa! Vá dormir antes que eu te reporte!";
            textIN = "AOKI\nIshikawa! Tidurlah sebelum aku melaporkanmu!";
        }

        // Checked after the generator branch, so once the food has been taken this message
        // overrides both of the ones above.
        if (sui.amountYouHave == 1)
        {
            text = "I already have what I came for.";
            textJP = "早く持っていってやろう";
            textSC = "我已经拿到了我想要的东西。";
            textKR = "찾던 건 이미 손에 넣었어.";
            textFR = "J’ai déjà ce dont j’ai besoin.";
            textSP = "Ya tengo lo que estaba buscando.";
            textBR = "Eu já tenho o que eu precisava.";
            textIN = "Aku sudah mendapatkan apa yang aku cari.";
        }
    }
    protected override void Interact()
    {
        // Interact shows whatever Update prepared on the previous frame. The first pickup
        // therefore shows the pickup line, because the counter is still zero at that point, and
        // later interactions show the already-have line.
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
        
        // Running generator: only the objectives change. Generator off: the food is taken.
        if (!ds.isDistracting)
        {
            if (firstTimeInteract)
            {
                canvasUpdate.SetActive(true);
                for (int i1 = 0; i1 < pauseObjective.Length; i1++)
                {
                    pauseObjective[i1].SetActive(false);
                }
                for (int i2 = 0; i2 < pauseObjUpdate.Length; i2++)
                {
                    pauseObjUpdate[i2].SetActive(true);
                }
                firstTimeInteract = false;
            }
            
            for (int i = 0; i < objective.Length; i++)
            {
                objective[i].SetActive(false);
            }
            
            CR_running = false;
            
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
        else
        {
            // This counter is shared with SingleUseInteract, whose Interact compares it with
            // toNextLevel to decide when to fire the level fade.
            sui.amountYouHave = 1;

            if (!secondTimeInteract)
            {
                objSound.Play();
                foodInv.SetActive(true);
                secondTimeInteract = true;
            }
            
            CR_running = false;
            
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }

        // StartCoroutine runs FadeText up to its first yield straight away. If a branch above
        // already started it, gm.overrideThis is now true, and this block starts no second timer.
        if (sui.amountYouHave == 1)
        {
            sui.amountYouHave = 1;
            
            CR_running = false;
            
            if (!CR_running && !gm.overrideThis)
            {
                StartCoroutine(FadeText());
            }
        }
    }

    IEnumerator FadeText()
    {
        // Set before the wait, so every interactable that checks this flag skips starting its own
        // timer for the next five seconds.
        gm.overrideThis = true;
        CR_running = true;
        yield return new WaitForSeconds(5f);
        gm.overrideThis = false;
        CR_running = false;
    }
}
