// Stand-in for Unity UI's controls (UnityEngine.UI.Selectable, Button, Toggle, Slider, Scrollbar, ScrollRect,
// InputField, Dropdown). Not Unity: nothing is drawn; each keeps its state and fires its events as Unity does
// (a value set through its property fires onValueChanged only when it changes).
// Clicks, drags and typing come from StandIn.Host (HostPointer.cs).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color selectedColor { get; set; }
        public Color disabledColor { get; set; }
        internal static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white,
            highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            selectedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f)
        };
    }

    /// <summary>A control a person can use while it is interactable.</summary>
    public class Selectable : MonoBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] Graphic m_TargetGraphic;
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public ColorBlock colors { get => m_Colors; set => m_Colors = value; }
        /// <summary>The target graphic as an Image (the control's own Image when none was wired).</summary>
        public Image image => (m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Image>()) as Image;
        /// <summary>Whether a person can use it now: interactable, enabled and on an active object.</summary>
        internal bool IsInteractable() => m_Interactable && isActiveAndEnabled;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick => m_OnClick;

        /// <summary>A click fires onClick when the button is interactable and active.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        [SerializeField] bool m_IsOn;
        public bool isOn { get => m_IsOn; set => m_IsOn = value; }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged => m_OnValueChanged;
        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, true); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, true); } }
        /// <summary>Clamped to min..max; fires onValueChanged when it changes.</summary>
        public float value { get => m_Value; set => Set(value, true); }

        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            if (v == m_Value) return;
            m_Value = v;
            if (notify) m_OnValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] float m_Value;
        [SerializeField] float m_Size = 0.2f;
        /// <summary>The scroll position, 0..1.</summary>
        public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
        /// <summary>The handle's share of the bar, 0..1.</summary>
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
    }

    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] RectTransform m_Content;
        public RectTransform content => m_Content;
    }

    /// <summary>The legacy text field: text, events and read-only state; typing comes from StandIn.Host.Type.</summary>
    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class EndEditEvent : UnityEvent<string> { }
        [SerializeField] string m_Text = "";
        [SerializeField] Text m_TextComponent;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] EndEditEvent m_OnEndEdit = new EndEditEvent();
        public OnChangeEvent onValueChanged => m_OnValueChanged;
        public EndEditEvent onEndEdit => m_OnEndEdit;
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
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    /// <summary>The legacy dropdown: options, the chosen value (kept within the options) and its caption.</summary>
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;
            public OptionData(string text) { m_Text = text; }
            public string text { get => m_Text; set => m_Text = value; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] Text m_CaptionText;
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        [SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
        public DropdownEvent onValueChanged => m_OnValueChanged;
        /// <summary>Kept within the options; fires onValueChanged when it changes.</summary>
        public int value { get => m_Value; set => Set(value, true); }

        public void ClearOptions() { m_Options.Clear(); m_Value = 0; Refresh(); }
        public void AddOptions(List<string> texts) { foreach (string t in texts) m_Options.Add(new OptionData(t)); Refresh(); }
        void Refresh()
        {
            if (m_CaptionText != null) m_CaptionText.text = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text : "";
        }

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
