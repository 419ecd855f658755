/*
 * Handles the salt paper on the balance during instruction step 6. Pressing on it sets the
 * ObjectsWeight reading to -0.37, swaps the salt object for its replacement, calls Increase(100)
 * on the paper and enables repositioning. Releasing it sets the reading to 20.01, but only when
 * RotateToEmpty is not mid-rotation and Empty is false. The public methods let other components
 * set the weight and step the salt scales.
 */
using CalculateWeight;
using DG.Tweening;
using Template;
using UnityEngine;

namespace Halite_formation_mechanism
{
    public class EmptySalt : MonoBehaviour
    {
        [SerializeField]
        ObjectsWeight objectsWeight;
        [SerializeField]
        GameObject salt;
        [SerializeField]
        GameObject saltNew;
        [SerializeField]
        GameObject saltDish;
        [SerializeField]
        Vector3[] scaleValue;
        [SerializeField]
        Vector3[] saltScaleValue;

        FillingSolotion paper;
        RotateToEmpty rotateToEmpty;

        int index;
        bool empty;
        public bool Empty
        {
            get { return empty; }
            set { empty = value; }
        }
        

        private void Start()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            paper = GetComponent<FillingSolotion>();
        }

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                objectsWeight.itemWeight = -0.37f;
                salt.SetActive(false);
                saltNew.SetActive(true);
                paper.Increase(100);
                GetComponent<RepostionObject>().enabled = true;
            }
        }

        public void UpdateWeight(float value)
        {
            objectsWeight.itemWeight = value;
        }

        /// <summary>
        /// This uses the index parameter, not the field that ScaleSaltDish advances.
        /// </summary>
        public void ScaleSalt(int index)
        {
            salt.transform.DOScale(scaleValue[index], 0.2f);
        }

        public void ScaleSaltDish()
        {
            // Each call tweens the dish to the next saltScaleValue entry. With three entries, the
            // fourth and later calls do nothing.
            if(index >= saltScaleValue.Length)
            {
                return;
            }
            saltDish.transform.DOScale(saltScaleValue[index], 0.2f);
            index++;

        }

        private void OnMouseUp()
        {
            if (!rotateToEmpty.IsRotateNow && ListInstructionsManager.instance.currentIndex == 6 && !Empty)
            {
                objectsWeight.itemWeight = 20.01f;
            }
        }
    }

}
