/*
 * Handles instruction 3 for this tool: first dipping it in the named solution, then bringing it to
 * the flame. Dipping locks dragging while the spatula animation plays, and DipPlatien unlocks it
 * afterwards. At the flame, an unlit burner produces a robot message. A lit burner gets
 * highlighted, and this object's StepData step is marked completed.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace VariationMetals
{
    public class PlatinEvent : MonoBehaviour
    {
        //variable
        StepData stepData;
        [SerializeField] string solotionName;
        [SerializeField] string fireName;
        [SerializeField] string robotMessage;
        [SerializeField] BunsenBurner busenBurner;
        [SerializeField] SpatulaMixAnmation spatula;
        bool isDipped;
        bool isFiring;
        public Transform startPoint;
        public Transform endPoint;
        private void Awake()
        {
            stepData = GetComponent<StepData>();

        }
        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 3)
            {
                if (other.gameObject.name == solotionName && !isDipped)
                {
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RotateWhenDrag>().enabled = false;
                    GetComponent<RepostionObject>().enabled = false;
                    spatula.PlayMixAnimation(DipPlatien);
                    isDipped = true;
                }
                // Nothing here latches this message, so it repeats on every entry while the burner
                // is off.
                if (other.gameObject.name == fireName && isDipped && !busenBurner.isFiring)
                {
                    MessageRobot.instance.ShowTextMessageWith(robotMessage, false, 4f);
                }
                // isFiring is this script's own latch, separate from the burner's flag, so the
                // step is reported only once.
                if (other.gameObject.name == fireName && isDipped && busenBurner.isFiring && !isFiring)
                {
                    // The highlight indices are set to 0 and 0 before the highlight is activated.
                    other.GetComponent<HighlightObject>().IndexI = 0;
                    other.GetComponent<HighlightObject>().IndexJ = 0;
                    other.GetComponent<HighlightObject>().SetObjectActive();
                    StepsOrderManager.instance.SetStepCompleted(stepData.stepIndex);
                    isFiring = true;
                }
            }
        }

        void DipPlatien()
        {
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;
            spatula.enabled = false;
        }

    }
}
