// Stand-in for Unity UI and TextMeshPro: widgets as stored state, not the real packages.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    /// <summary>A dropdown whose caption shows the chosen option's text, as in TextMeshPro.</summary>
    public class TMP_Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) => this.text = text;
        }

        int chosen;
        TMP_Text caption;
        public List<OptionData> options { get; } = new();

        public TMP_Text captionText => caption ??= new GameObject(name + " Caption").AddComponent<TextMeshProUGUI>();

        public int value
        {
            get => chosen;
            set
            {
                // Takes any number and raises no change event, unlike TextMeshPro, which clamps to
                // the option range and invokes onValueChanged.
                chosen = value;
                RefreshShownValue();
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            RefreshShownValue();
        }

        public void AddOptions(List<string> texts)
        {
            texts.ForEach(t => options.Add(new OptionData(t)));
            RefreshShownValue();
        }

        public void RefreshShownValue() => captionText.text = chosen >= 0 && chosen < options.Count ? options[chosen].text : "";
    }
}
