/*
 * Holds scene references and per-preset arrays for the ramp experiment. SetStandHight tweens the
 * ramp to a preset height over half a second, sets its angle and gives the ball that preset's
 * final speed. It also stores the index so SetTimer shows the matching time. SetTimer writes the
 * time only while the display reads "0.0000" and otherwise shows a message; ResetTimer restores
 * that text.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

namespace HorzMov_58
{
    public class ToolRef : MonoBehaviour
    {
        public static ToolRef instance;

        /// <summary>
        /// refHight, times, speeds, degres and inputField all share the same preset index.
        /// </summary>
        public Transform[] refHight;

        [SerializeField] TMP_Text timerText;

        public float[] times;

        public float[] speeds;

        public float[] degres;

        public TMP_InputField[] inputField;

        public Transform ball;

        public Transform ramp;

        public Transform stand;

        public Transform hightNode;

        public Transform rulerCamera;

        int i;

        private void Awake()
        {
            instance = this;

        }


        public void SetStandHight(int index)
        {
            i = index;
            ramp.DOMoveY(refHight[index].position.y, .5f);
            ramp.localRotation = Quaternion.Euler(0, 0, degres[index]);
            ball.GetComponent<ThrowBall>().finalSpeed = speeds[index];
            
        }




        public void SetTimer()
        {
            if (timerText.text.Equals("0.0000"))
            {
                timerText.text = times[i].ToString("0.0000");
                inputField[i].text = times[i].ToString();
            }
            else
            {
                Template.MessageRobot.instance.ShowTextMessageWith("restT", false, 2f);
            }
        }
        
        public void ResetTimer()
        {
            timerText.text = "0.0000";
        }

        public void IndexSelected()
        {

        }

    }
}
