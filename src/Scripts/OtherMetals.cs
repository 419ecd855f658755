/*
 * Runs a per-object flame test during instruction 6 as a chain of trigger contacts: first
 * solution, the Bunsen flame, second solution, then the salt. Each stage sets a flag that gates
 * the next one. The dipping stages lock dragging while a spatula animation plays, and DipPlatien
 * unlocks it afterwards. Once salt is added, holding the object in the named fire recolours the
 * flame from FireColor's gradient, tints the burnt part and opens the dropdowns; leaving any
 * trigger restores the starting flame gradient.
 */
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;

namespace VariationMetals
{
    public class OtherMetals : MonoBehaviour
    {
        //varaiable 
        [SerializeField] string solotionOneName, solotionTwoName;
        [SerializeField] string saltName;
        [SerializeField] string fireName;
        [SerializeField] ParticleSystem fire;
        [SerializeField] GameObject burntPart;
        [SerializeField] Color color;
        [SerializeField] GameObject powder;
        [SerializeField] SpatulaMixAnmation move1, move2;
        Gradient fireGradient;
        public TMP_Dropdown[] dropdown;
  
        /// <summary>
        /// Each stage flag is set once and never cleared here, so every stage runs only once per
        /// object.
        /// </summary>
        bool isFirstSolotion, fireFirstTime;
        bool isSeconedSolotion;
        bool isSaltAdded;
        Gradient initColor;
        public bool complate = false;

        //action
        void Start()
        {
            initColor = GetComponent<FireColor>().initColor;
            fireGradient = GetComponent<FireColor>().gradientColorKeys;

        }
        private void OnTriggerEnter(Collider other)
        {
            // Contacts outside instruction 6 are ignored; inside it, any contact turns off step
            // switching.
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                if (EventsManager.instance)
                    EventsManager.instance.DisableSwitchStepsOrder();

                if (other.gameObject.name == solotionOneName && !isFirstSolotion)
                {
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RotateWhenDrag>().enabled = false;
                    GetComponent<RepostionObject>().enabled = false;
                    move1.PlayMixAnimation(DipPlatien);
                    isFirstSolotion = true;
                }
                // Contact with "BunsenFire" only counts after the first solution, so touching the
                // flame first does nothing.
                if (other.gameObject.name == "BunsenFire" && isFirstSolotion && !fireFirstTime)
                {
                    fireFirstTime = true;
                }
                // Example: solution one, then the flame, then solution two passes this check.
                // Solution one followed directly by solution two fails it, because fireFirstTime
                // is still false.
                if (other.gameObject.name == solotionTwoName && isFirstSolotion && fireFirstTime && !isSeconedSolotion)
                {
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RotateWhenDrag>().enabled = false;
                    GetComponent<RepostionObject>().enabled = false;
                    move2.PlayMixAnimation(DipPlatien);
                    isSeconedSolotion = true;
                }
                // Salt is accepted only after both solutions; the flame stage is implied because
                // isSeconedSolotion needs it.
                if (other.gameObject.name == saltName  && isFirstSolotion && isSeconedSolotion && !isSaltAdded)
                {
                    powder.SetActive(true);
                    isSaltAdded = true;
                }
            }
        }
        /// <summary>
        /// Not gated by instruction index. It runs every physics step while inside fireName, so the
        /// colour tween, dropdown enabling and message repeat for as long as the contact lasts.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
            if (other.gameObject.name == fireName && isSaltAdded)
            {
                var main = fire.colorOverLifetime;
                main.color = fireGradient;
                burntPart.GetComponent<Renderer>().material.DOColor(color, 1);

                foreach (var drop in dropdown)
                {
                    drop.interactable = true;
                }
                MessageRobot.instance.ShowTextMessageWithSize("RecordFalmeColorAlert", false, 4f, MessageSize.Samll);
                complate = true;
            }

        }

        /// <summary>
        /// Any collider leaving restores initColor, including ones that have nothing to do with the
        /// fire.
        /// </summary>
        private void OnTriggerExit(Collider other)
        {
            var main = fire.colorOverLifetime;
            main.color = initColor;

        }
        /// <summary>
        /// Shared completion callback for both the move1 and move2 animations. It re-allows
        /// dragging and repositioning and disables move1, and leaves RotateWhenDrag disabled.
        /// </summary>
        void DipPlatien()
        {
            GetComponent<DragGameObject>().blockDrag = false;
            GetComponent<RepostionObject>().enabled = true;
            move1.enabled = false;
        }
        /// <summary>
        /// Editor context-menu helper that applies the coloured gradient to the flame without going
        /// through the sequence.
        /// </summary>
        [ContextMenu("TestColor")]
        void TestColor()
        {
            var main = fire.colorOverLifetime;
            var start = fire.main.startColor;
            main.color = fireGradient;
            start.gradientMin = fireGradient;
        }
    }
}
