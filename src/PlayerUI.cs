/*
 * Writes a prompt message into the one text label matching GameManager.langType (0 to 7) and
 * leaves the other seven untouched; PlayerInteract calls it every frame.
 */
using UnityEngine;
using TMPro;
public class PlayerUI : MonoBehaviour
{
    public GameManager gm;
    [SerializeField]
    private TextMeshProUGUI promptText;
    [SerializeField]
    private TextMeshProUGUI promptTextJP;
    [SerializeField]
    private TextMeshProUGUI promptTextSC;
    [SerializeField]
    private TextMeshProUGUI promptTextKR;
    [SerializeField]
    private TextMeshProUGUI promptTextFR;
    [SerializeField]
    private TextMeshProUGUI promptTextSP;
    [SerializeField]
    private TextMeshProUGUI promptTextBR;
    [SerializeField]
    private TextMeshProUGUI promptTextIN;
    private void Start()
    {
        gm = GameManager.gameManagerInstance;
    }
    /// <summary>
    /// Labels for other languages keep whatever they last showed, and a langType outside 0 to 7
    /// writes nowhere; passing string.Empty clears the current label.
    /// </summary>
    public void UpdateText(string promptMessage)
    {
        if (gm.langType == 0)
        {
            promptText.text = promptMessage;
        }
        if (gm.langType == 1)
        {
            promptTextJP.text = promptMessage;
        }
        if (gm.langType == 2)
        {
            promptTextSC.text = promptMessage;
        }
        if (gm.langType == 3)
        {
            promptTextKR.text = promptMessage;
        }
        if (gm.langType == 4)
        {
            promptTextFR.text = promptMessage;
        }
        if (gm.langType == 5)
        {
            promptTextSP.text = promptMessage;
        }
        if (gm.langType == 6)
        {
            promptTextBR.text = promptMessage;
        }
        if (gm.langType == 7)
        {
            promptTextIN.text = promptMessage;
        }
    }
}
