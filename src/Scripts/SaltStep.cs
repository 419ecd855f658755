/*
 * Handles instructions 4 and 5 for a tool. In 4, dipping it in the named solution and then
 * touching the salt shows the salt on it and completes step 4. In 5, holding it in "BunsenFire"
 * colours the flame, tints the burnt part and opens the dropdowns. Leaving any trigger puts the
 * flame back to its starting gradient; both gradients come from FireColor on this object.
 */
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;

namespace VariationMetals
{
    public class SaltStep : MonoBehaviour
    {
        //variable 
        [SerializeField] string solotionName;
        [SerializeField] string saltName;
        [SerializeField] GameObject salte;
        [SerializeField] GameObject burntPart;
        [SerializeField] SpatulaMixAnmation spatulaMix;
        Gradient initColor;
        Gradient fireGradient;
        [SerializeField] Color color;
        public TMP_Dropdown[] dropdown;
        [SerializeField] ParticleSystem fire;
        bool isDipped;

        //action
        void Start ()
        {
            initColor = GetComponent<FireColor>().initColor;
            fireGradient = GetComponent<FireColor>().gradientColorKeys;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                if (other.gameObject.name == solotionName && !isDipped)
                {
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RotateWhenDrag>().enabled = false;
                    GetComponent<RepostionObject>().enabled = false;
                    spatulaMix.PlayMixAnimation(DipPlatien);
                    isDipped = true;
                }
                // Nothing latches this, so every later salt contact during instruction 4 activates
                // salte and reports step 4 again.
                if (other.gameObject.name == saltName && isDipped)
                {
                    salte.SetActive(true);
                    StepsOrderManager.instance.SetStepCompleted(4);
                }
            }

        }
        /// <summary>
        /// Runs every physics step while in the flame, so the tween, dropdown enabling and message
        /// repeat throughout the contact.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 5  && other.gameObject.name == "BunsenFire")
            {
                var main = fire.colorOverLifetime;
                main.color = fireGradient;
                burntPart.GetComponent<Renderer>().material.DOColor(color, 1);

                foreach (var drop in dropdown)
                {
                    drop.interactable = true;
                }
                MessageRobot.instance.ShowTextMessageWithSize("RecordFalmeColorAlert", false, 4f, MessageSize.Samll);
            }
        }

        /// <summary>
        /// Not gated by step or by collider name.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            var main = fire.colorOverLifetime;
            main.color = initColor;

        }
        /// <summary>
        /// Re-allows dragging and repositioning after the dip animation; RotateWhenDrag and
        /// spatulaMix are left as they are.
        /// </summary>
        void DipPlatien()
        {
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;
        }
        /// <summary>
        /// Editor context-menu helper that applies the coloured gradient to the flame.
        /// </summary>
        [ContextMenu("TestColor")]
        void TestColor()
        {
            var main = fire.colorOverLifetime;
            main.color = fireGradient;
        }
    }
}
