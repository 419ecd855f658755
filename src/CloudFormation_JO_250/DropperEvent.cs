/*
 * Shows a drop on a jar, empties the dropper's fill to 0, and fades the liquid and drop materials
 * to their target colours over eight seconds.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace CloudFormation_JO_250
{
    public class DropperEvent : MonoBehaviour
    {
        public GameObject drop, liquid;
        public Color color , color1;
        public FillingSolotion dropFill;
        public void EffectOnJar()
        {
            drop.SetActive(true);
            dropFill.Decrease(0);
            liquid.GetComponent<Renderer>().material.DOColor(color, 8);
            drop.GetComponent<Renderer>().material.DOColor(color1, 8);
        }
    }
}
