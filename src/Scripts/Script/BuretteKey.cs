/*
 * Each press of the 3D drip button nudges switchKey, reports the press and releases the next drop.
 * index selects which drop falls, which colour stage coloringFill applies and which step
 * completes, then advances by one. A released drop increases conicalFilled by 1, decreases
 * burFilled by amount (100) and sets the liquid's fill percentage from liquidValues. Once index
 * reaches drops.Length, presses still move the key and run the switch but release nothing more.
 */
using AutoLocalization;
using DG.Tweening;
using System.Collections;
using Template;
using UnityEngine;

namespace Acid_and_base_neutralization
{
    public class BuretteKey : MonoBehaviour
    {
        [SerializeField, Header("Inspector values")]
        Button3D dripButton;
        [SerializeField] Transform switchKey;
        [SerializeField] int index;
        [SerializeField, Header("Increase & Decrease")]
        Liquid.LiquidManager burFilled;
        [SerializeField] Liquid.FillEmptyLiquid emptyLiquid;
        [SerializeField] Liquid.LiquidContainer liquid;
        [SerializeField] FillingSolotion conicalFilled;
        [SerializeField] Liquid.ColoringLiquid coloringFill;
        [SerializeField] Drop[] drops;
        /// <summary>
        /// Indexed alongside drops, so it needs at least as many entries as drops.
        /// </summary>
        [SerializeField] float[] liquidValues;
        float amount;
        float fill;
        float posX;
        void Awake()
        {
            dripButton.SwitchEvent.AddListener(() =>
            {
                SwitchKey();

            });

            posX = transform.position.x;
            // Set in Awake, before any press can reach the liquid code.
            emptyLiquid.lowLimitValue = 80;
        }
        private void Start()
        {
            amount = 100;
        }

        private void SwitchKey()
        {
            switchKey.localPosition = new Vector3(switchKey.localPosition.x - 0.02f, switchKey.localPosition.y, switchKey.localPosition.z);
            XAPISender.instance.SendLRSEvent("Burette key pressed", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            DropColors();
            StartCoroutine(RestKey());
        }

        IEnumerator RestKey()
        {
            yield return new WaitForSeconds(0.1f);
            // The tween moves this object back to the x recorded in Awake, starting a tenth of a
            // second after the press.
            transform.DOMoveX(posX, 1);
        }
        private void DropColors()
        {
            fill = liquid.fillAmountPercent;
            Debug.Log("index: " + index.ToString());
            // Works on index before the increment. For example, a press with index 4 applies
            // colour stage 4, completes step 8, drops drops[4] and leaves index at 5. Values
            // without a case apply no colour.
            switch (index)
            {
                case 1:
                    {
                        ArrowMove.instance.DestroyArrow();

                        break;

                    }

                case 4:
                    {

                        coloringFill.MultiColoring(index);
                        StepsOrderManager.instance.SetStepCompleted(8);
                        break;
                    }
                case 5:
                    {
                        coloringFill.MultiColoring(index);
                        break;
                    }
                case 6:
                    {
                        coloringFill.MultiColoring(index);
                        break;
                    }
                case 7:
                    {
                        coloringFill.MultiColoring(index);
                        StepsOrderManager.instance.SetStepCompleted(10);
                        break;
                    }
            }
            // Past the last drop nothing is released and index stops advancing.
            if (index < drops.Length)
            {
                drops[index].matDrops.useGravity = true;
                conicalFilled.Increase(1);
                burFilled.Decrease(amount);
                fill -= 0.09f;
                liquid.fillAmountPercent = liquidValues[index];
                SoundSceneManager.instance.PlayClip(1);
                index++;
                XAPISender.instance.SendLRSEvent("Liquid color changed", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }


        }
    }
}
