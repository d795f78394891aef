/*
 * Watches a counter each frame and fires the fade animator's toAnim trigger once when the counter
 * equals toNextLevel. progressCheck then goes false, so the trigger never fires again. Start
 * resets the counter to zero.
 */
using TMPro;
using UnityEngine;

public class SingleUse : MonoBehaviour
{
    public bool singleUseItem;
    public int amountYouHave;
    public int toNextLevel;
    public bool progressCheck = true;
    [SerializeField]
    private Animator fadeAnimator;
    
    private void Start()
    {
        singleUseItem = false;
        amountYouHave = 0;
    }

    private void Update()
    {
        if (amountYouHave == toNextLevel && progressCheck)
        {
            LevelFade();
            progressCheck = false;
        }
    }

    public void LevelFade()
    {
        fadeAnimator.SetTrigger("toAnim");
    }
}
