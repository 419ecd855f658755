/*
 * Scales the water object up over two seconds and completes step 3 the first time DragWaterOn is
 * called.
 */
using DG.Tweening;
using UnityEngine;

namespace BacteriaInYogurt
{
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField] private GameObject waterScale;

        /// <summary>
        /// Guards the action so the scale tween and step 3 run only once.
        /// </summary>
        bool isFill;
        public void DragWaterOn()
        {
            if (!isFill)
            {
                waterScale.transform.DOScale(new Vector3(0.15f, 0.15f, 0.15f), 2);
                StepsOrderManager.instance.SetStepCompleted(3);
                isFill = true;
            }            
        }
    }
}
