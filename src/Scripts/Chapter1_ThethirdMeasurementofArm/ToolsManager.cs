/*
 * Keeps per-height settings in rules and applies them. SetStandHight moves the ramp to the rule's
 * reference height over half a second, sets its tilt and the ball's speed and force, and remembers
 * the index. SetTimer writes that rule's time into the timer text and both language input fields,
 * but only after ResetTimer has armed it; otherwise it shows the reset alert.
 */
using UnityEngine;
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine.UI;

namespace HorzMov_58
{
    public class ToolsManager : MonoBehaviour
    {
        public static ToolsManager instance;
        [SerializeField]
        public Rules[] rules;
        public TMP_InputField[] inputField, inputFieldEN;
        public Transform ball;
        public Transform ramp;
        public Transform stand;
        public Transform hightNode;
        [SerializeField]
        private TMP_Text timerText;
        /// <summary>
        /// The height index last set; SetTimer uses it for rules and both field arrays, so each
        /// needs an entry at that index.
        /// </summary>
        public int i;

        public bool isResetTimer;
        public bool isHeightChanged;
        void Awake()
        {
            instance = this;
        }
        public void SetStandHight(int index)// for hight
        {
            i = index;
            ramp.DOMoveY(rules[index].refHight.position.y,.5f);
            ramp.localRotation = Quaternion.Euler(0, 0, rules[index].degres);
            ball.GetComponent<ThrowBall>().finalSpeed = rules[index].speed;
            ball.GetComponent<ThrowBall>().force = rules[index].force;
            // Rules marked isSelected also trigger the change-height alert.
            if (rules[index].isSelected) MessageRobot.instance.ShowTextMessageWith(Constants.AlertChangeHeight);
        }
        public void SetTimer()
        {
            if (isResetTimer)
            {
                timerText.text = rules[i].times.ToString("0.0000");
                inputField[i].text = rules[i].times.ToString();
                inputFieldEN[i].text = rules[i].times.ToString();
            }
            else
                MessageRobot.instance.ShowTextMessageWith(Constants.AlertResetTimer);

        }
        public void ResetTimer()
        {
            timerText.text = "0.0000";
            isResetTimer = true;
        }
      
    }
}
