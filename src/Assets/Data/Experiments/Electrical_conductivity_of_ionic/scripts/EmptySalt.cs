/*
 * Drives the salt paper on the balance at instruction 11. Pressing it while it is tipped swaps in
 * the emptied salt model, fills the paper and sets the weight reading. Releasing it, when it is
 * not rotating and not yet empty, sets the reading to 50. It also steps the scale tweens for the
 * salt and the dish, and hands dragging from the spoon over to the paper.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace Electrical_conductivity_of_ionic
{
    public class EmptySalt : MonoBehaviour
    {
        [SerializeField] CalculateWeight.ObjectsWeight objectsWeight;
        [SerializeField] GameObject salt;
        [SerializeField] GameObject saltNew;
        [SerializeField] GameObject saltDish;
        [SerializeField] Vector3[] scaleValue;
        [SerializeField] Vector3[] saltScaleValues;
        FillingSolotion paper;
        public GameObject spoon;
        RotateToEmpty rotateToEmpty;
        /// <summary>
        /// Next entry of saltScaleValues that ScaleSaltDish will use; it only ever increases.
        /// </summary>
        int index;
        bool empty;

        /// <summary>
        /// Set from outside; BlockPaper acts only while it is true and then clears it.
        /// </summary>
        public bool oneShot = false;

        public bool Empty { get => empty; set => empty = value; }
        public bool OneShot { get => oneShot; set => oneShot = value; }

        /// <summary>
        /// RotateToEmpty and FillingSolotion must sit on this same GameObject, because both mouse
        /// handlers use them.
        /// </summary>
        void Start()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            paper = GetComponent<FillingSolotion>();
        }

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 11 && rotateToEmpty.isFill)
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
        /// Picks the target scale from the argument, not from the index field, and tweens to it
        /// over 0.2 s with DOTween.
        /// </summary>
        public void ScaleSalt(int index)
        {
            salt.transform.DOScale(scaleValue[index],0.2f);
        }

        /// <summary>
        /// Each call tweens the dish to the next stored scale. Once every value has been used,
        /// later calls do nothing; with three values, the fourth call returns at once.
        /// </summary>
        public void ScaleSaltDish()
        {
            if (index >= saltScaleValues.Length)
            {
                return;
            }
            saltDish.transform.DOScale(saltScaleValues[index],0.2f);
            index++;
        }

        private void OnMouseUp()
        {
            // Nothing happens while RotateToEmpty reports a rotation in progress.
            if (!rotateToEmpty.IsRotateNow)
            {
                if (ListInstructionsManager.instance.currentIndex == 11 && !Empty)
                {
                    objectsWeight.itemWeight = 50;
                }
            }
        }

        public void BlockPaper()
        {
            if (oneShot)
            {
                GetComponent<DragGameObject>().blockDrag = false;
                spoon.GetComponent<DragGameObject>().blockDrag = true;
                spoon.GetComponent<ObjectHight>().enabled = false;
                oneShot = false;
            }
        }
    }
}
