/*
 * Drives the balance and sugar visuals while sugar is poured on step 11. Pressing the object on
 * that step sets the scale weight, swaps sugar for sugarNew and fills the paper. Releasing it
 * while not rotating and not yet Empty sets the weight to 50. ScaleSalt and ScaleSaltDish tween
 * the sugar models over 0.2 seconds.
 */
using CalculateWeight;
using DG.Tweening;
using Template;
using UnityEngine;
namespace Electrical_conductivity
{
    public class EmptySalt : MonoBehaviour
    {
        [SerializeField]
        ObjectsWeight objectsWeight;
        [SerializeField]
        GameObject sugar;
        [SerializeField]
        GameObject sugarNew;
        [SerializeField]
        GameObject sugarDish;

     
        [SerializeField]
        Vector3[] scaleValue;
        [SerializeField]
        Vector3[] sugarValueScale;
        FillingSolotion paper;
        RotateToEmpty rotateToEmpty;
        int index;
        bool empty;

        public bool Empty
        {
            set
            {
                empty = value;
            }
            get
            {
                return empty;
            }
        }

        void Start()
        {
            // Both components must be on this object, since OnMouseDown and OnMouseUp use them
            // without checks.
            rotateToEmpty = GetComponent<RotateToEmpty>();
            paper = GetComponent<FillingSolotion>();

        }
        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 11)
            {

                objectsWeight.itemWeight = (float)-0.37;
                sugar.SetActive(false);
                sugarNew.SetActive(true);
                paper.Increase((float)100);
                GetComponent<RepostionObject>().enabled = true;

           
            }
        
        }

        public void UpdateWeight(float value)
        {
            objectsWeight.itemWeight = value;
        }
        /// <summary>
        /// The parameter hides the index field, so this picks any entry of scaleValue and does not
        /// move the dish counter.
        /// </summary>
        public void ScaleSalt(int index)
        {
            sugar.transform.DOScale(scaleValue[index], 0.2f);
       }

        public void ScaleSaltDish()
        {
            // index walks sugarValueScale one entry per call and then stops, so extra calls are
            // ignored.
            if (index >= sugarValueScale.Length)
                return;

            sugarDish.transform.DOScale(sugarValueScale[index], 0.2f);
            index++;
            
        }
        private void OnMouseUp()
        {
            if (!rotateToEmpty.IsRotateNow && ListInstructionsManager.instance.currentIndex == 11&&!Empty)
            {
                objectsWeight.itemWeight = 50;

            }
        }
    }
}
