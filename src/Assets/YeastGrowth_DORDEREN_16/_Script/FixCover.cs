/*
 * Hooks into this object's FixObject. When it reports fixed, the tools are reactivated and height
 * control is switched off. After 0.7 seconds the old drip is swapped for the new one, which fades
 * to color over two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
namespace YeastGrowth_DORDEREN_16
{
    public class FixCover : MonoBehaviour
    {
        public GameObject oldDrip;
        public GameObject drip;
        public Color color;
        private Template.FixObject fixObject;
        void Start()
        {
            fixObject = GetComponent<Template.FixObject>();
            // Needs a FixObject on the same object by Start.
            fixObject.objectFixedEvent.AddListener(EmptyMaterial);
        }

        public void EmptyMaterial()
        {
            Template.InteractionTools.instance.ActiveAll();
            GetComponent<Template.ObjectHight>().enabled = false;
            StartCoroutine(ScaleDrip());
        }

        IEnumerator ScaleDrip()
        {
            yield return new WaitForSeconds(0.7f);
            oldDrip.SetActive(false);
            drip.SetActive(true);
            drip.GetComponent<Renderer>().material.DOColor(color, 2);
        }
    }
}
