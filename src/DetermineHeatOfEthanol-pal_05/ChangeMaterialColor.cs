/*
 * Tweens the fteele renderer's own material instance to black over 10 seconds when ChangeColor is
 * called.
 */
using DG.Tweening;
using UnityEngine;
namespace DetermineHeatOfEthanol_pal_05
{
    public class ChangeMaterialColor : MonoBehaviour
    {
        public GameObject fteele;
        public Color color;
        public void ChangeColor()
        {
            fteele.GetComponent<Renderer>().material.DOColor(Color.black, 10);
        }
    }
}
