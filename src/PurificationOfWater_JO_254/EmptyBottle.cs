/*
 * Pours from a bottle into a beaker. The water pour raises the beaker's fill blend by a set
 * amount. The oil pour shows a spill, then an oil layer after two seconds, and hides the spill
 * four seconds after that.
 */
using UnityEngine;
using Template;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;

namespace PurificationOfWater_JO_254
{
    public class EmptyBottle : MonoBehaviour
    {
        public FillingSolotion bottleFill;
        public FillingSolotion oilSpilBlend;
        public GameObject oilSpil;
        public FillingSolotion oilBlend;
        public GameObject oilBlendob;
        public FillingSolotion beakerFill;
        public ParticleSystem bottleEffect;
        public float increaseValue , decreaseValue;
        public bool isOilBottle;
        public void FillBeakerWater()
        {
            // Reads blend shape 0 on the beaker mesh before pouring, so the new level is relative
            // to what is already there.
            float value= beakerFill.fillSolotion.GetBlendShapeWeight(0);
            bottleEffect.Play();
            SoundSceneManager.instance.PlayClip(1);
            bottleFill.Decrease(decreaseValue);
             // For example, a current weight of 30 and an increaseValue of 20 pass 50 to Increase.
             value += increaseValue;
            beakerFill.Increase(value);
        }
       
        public void FillBeakerOil()
        {
            bottleEffect.Play();
            bottleFill.Decrease(decreaseValue);
            SoundSceneManager.instance.PlayClip(1);
            oilSpil.SetActive(true);
            oilSpilBlend.Increase(40);
            // The timeline from this call: at once the spill is shown and its blend set to 40, at
            // two seconds the oil layer appears at 5, and at six seconds the spill is hidden.
            StartCoroutine(Oil());
        }
        IEnumerator Oil()
        {
            yield return new WaitForSeconds(2);
            oilBlendob.SetActive(true);
            oilBlend.Increase(5);
            yield return new WaitForSeconds(4);
            oilSpil.SetActive(false);
        }  
    }
}
