// Stand-in for TextMeshPro (namespace TMPro): TMP_Text, TextMeshProUGUI, TextMeshPro, TMP_InputField,
// TMP_Dropdown, TMP_FontAsset and their enums. Not TextMeshPro: nothing is drawn or laid out; each keeps its
// state and fires its events as TextMeshPro does (a text or value set through its property fires
// onValueChanged only when it changes). Typing and choosing come from StandIn.Host (HostPointer.cs).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2 }

    public enum TextAlignmentOptions { TopLeft = 257, TopRight = 260, Left = 513, Center = 514, Right = 516 }

    public class TMP_FontAsset : ScriptableObject
    {
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex;
    }

    /// <summary>The lines of the text (split at line breaks only: nothing is wrapped here).</summary>
    public class TMP_TextInfo
    {
        public int lineCount;
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected FontStyles m_fontStyle;
        [SerializeField] protected TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField] protected float m_lineSpacing;
        [SerializeField] protected bool m_isRightToLeft;

        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public TMP_FontAsset font { get => m_fontAsset; set => m_fontAsset = value; }
        public float fontSize { get => m_fontSize; set => m_fontSize = value; }
        public FontStyles fontStyle { get => m_fontStyle; set => m_fontStyle = value; }
        public TextAlignmentOptions alignment { get => m_textAlignment; set => m_textAlignment = value; }
        public float lineSpacing { get => m_lineSpacing; set => m_lineSpacing = value; }
        public bool isRightToLeftText { get => m_isRightToLeft; set => m_isRightToLeft = value; }

        public TMP_TextInfo textInfo
        {
            get
            {
                var starts = new List<TMP_LineInfo> { new TMP_LineInfo { firstCharacterIndex = 0 } };
                for (int i = 0; i < m_text.Length; i++)
                    if (m_text[i] == '\n') starts.Add(new TMP_LineInfo { firstCharacterIndex = i + 1 });
                return new TMP_TextInfo { lineCount = starts.Count, lineInfo = starts.ToArray() };
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>A text field: text shown in its text component, events, read-only state and the caret.</summary>
    public class TMP_InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        [SerializeField] protected TMP_Text m_TextComponent;
        [SerializeField] protected string m_Text = "";
        [SerializeField] protected bool m_ReadOnly;
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] SelectionEvent m_OnSelect = new SelectionEvent();
        int caret, anchor, stringCaret, stringAnchor;

        public OnChangeEvent onValueChanged => m_OnValueChanged;
        public SubmitEvent onEndEdit => m_OnEndEdit;
        public SelectionEvent onSelect => m_OnSelect;
        public TMP_Text textComponent => m_TextComponent;
        public bool readOnly { get => m_ReadOnly; set => m_ReadOnly = value; }

        /// <summary>Shown in the text component; fires onValueChanged when it changes.</summary>
        public string text
        {
            get => m_Text;
            set
            {
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                if (m_TextComponent != null) m_TextComponent.text = v;
                caret = Mathf.Min(caret, v.Length); anchor = Mathf.Min(anchor, v.Length);
                stringCaret = Mathf.Min(stringCaret, v.Length); stringAnchor = Mathf.Min(stringAnchor, v.Length);
                m_OnValueChanged.Invoke(v);
            }
        }

        // The caret and selection ends, kept within the text.
        public int caretPosition { get => caret; set => caret = Mathf.Clamp(value, 0, m_Text.Length); }
        public int selectionAnchorPosition { get => anchor; set => anchor = Mathf.Clamp(value, 0, m_Text.Length); }
        public int stringPosition { get => stringCaret; set => stringCaret = Mathf.Clamp(value, 0, m_Text.Length); }
        public int selectionStringAnchorPosition { get => stringAnchor; set => stringAnchor = Mathf.Clamp(value, 0, m_Text.Length); }
    }

    /// <summary>A dropdown: options, the chosen value (kept within the options) and its caption.</summary>
    public class TMP_Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            public OptionData() { }
            public OptionData(string text) { m_Text = text; }
            public string text { get => m_Text; set => m_Text = value; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] TMP_Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        internal bool expanded;

        public DropdownEvent onValueChanged => m_OnValueChanged;
        public List<OptionData> options => m_Options;
        public TMP_Text captionText => m_CaptionText;
        /// <summary>Kept within the options; fires onValueChanged when it changes.</summary>
        public int value { get => m_Value; set => Set(value, true); }

        public void ClearOptions() { m_Options.Clear(); m_Value = 0; Refresh(); }
        public void AddOptions(List<string> texts) { foreach (string t in texts) m_Options.Add(new OptionData(t)); Refresh(); }
        public void AddOptions(List<OptionData> list) { m_Options.AddRange(list); Refresh(); }
        // Shows the chosen option's text in the caption.
        void Refresh()
        {
            if (m_CaptionText != null) m_CaptionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text : "";
        }
        /// <summary>Closes the list of options (StandIn.Host.Choose opens it).</summary>
        public void Hide() => expanded = false;

        void Set(int input, bool notify)
        {
            int v = Mathf.Clamp(input, 0, Mathf.Max(0, m_Options.Count - 1));
            if (v == m_Value) return;
            m_Value = v;
            Refresh();
            if (notify) m_OnValueChanged.Invoke(v);
        }
    }
}
