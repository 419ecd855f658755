/*
 * Each spoon fill tweens the sugar to the next uniform scale in decreaseValues over one second;
 * fills past the array's end change nothing.
 */
using UnityEngine;
using DG.Tweening;

namespace Concentration
{
    public class SugerDishEvent : MonoBehaviour
    {
        public GameObject suger;
        int index;
        public float[] decreaseValues;

        public void OnSpoonFill()
        {
            if(index < decreaseValues.Length){
                suger.transform.DOScale(decreaseValues[index], 1);
            }
            index++;
        }
    }
}
