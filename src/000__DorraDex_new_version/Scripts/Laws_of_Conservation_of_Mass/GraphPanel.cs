/*
 * Each RuleSlider gets its own listener that shows startValue plus diffValue times the slider
 * value. While isDone is false, the first move above zero on any slider sets it, shows one
 * instruction message and marks the current instruction complete.
 */
using UnityEngine;
using Template;
using UnityEngine.UI;
using TMPro;

namespace ConservationOfMass
{
    [System.Serializable]
    public class RuleSlider
    {
        public Slider slider;
        public TextMeshProUGUI text;
    }
    public class GraphPanel : MonoBehaviour
    {
        public int startValue;
        public int diffValue;
        public string messageKey;
        public RuleSlider[] ruleSliders;
        public bool isDone;
        private void Start()
        {
            foreach (RuleSlider ruleSlider in ruleSliders)
            {
                ruleSlider.slider.onValueChanged.AddListener((value) =>
                {
                    // Example: startValue 20, diffValue 5 and value 0.5 give 22.5, shown as
                    // "22.5". The "00.0" format pads to two integer digits, so 5 shows as "05.0".
                    ruleSlider.text.text = (startValue + (diffValue * value)).ToString("00.0");
                    if (value > 0)
                    {
                        if (!isDone)
                        {
                            isDone = true;
                            MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageKey , false, 4, MessageSize.Samll, ExpiremntType.Instruction);
                            ListInstructionsManager.instance.SetComplete();
                        }
                    }
                });
            }
        }
    }

}
