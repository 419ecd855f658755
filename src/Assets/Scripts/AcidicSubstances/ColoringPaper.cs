/*
 * Runs the colouring step once the attached FixObject reports the paper fixed. It removes the
 * pointer arrow, tilts the paper over 5 seconds, selects highlight slot 1,0 on the dish and
 * unlocks the answer fields.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using Template;
using Liquid;

namespace AcidicSubstances
{
    public class ColoringPaper : MonoBehaviour
    {
        public Color color;
        public GameObject paper;
        public GameObject dish;
        public PointerArrow pointerArrow;
        public int materialIndex;
        private FixObject fixObject;
        public TMP_InputField[] inputField;
        private void Start()
        {
            fixObject = GetComponent<FixObject>();
            fixObject.objectFixedEvent.AddListener(() => ColoringPart());
        }



        public void ColoringPart()
        {
            pointerArrow.DestroyPointer();
            paper.transform.DORotate(new Vector3(5.4f, 0, 0), 5);
            dish.GetComponent<HighlightObject>().IndexI = 1;
            dish.GetComponent<HighlightObject>().IndexJ = 0;
            dish.GetComponent<HighlightObject>().SetObjectActive();


            // materialIndex picks which of the paper renderer's materials fades to color over 2
            // seconds.
            paper.GetComponent<Renderer>().materials[materialIndex].DOColor(color,2);
            foreach (TMP_InputField item in inputField)
            {
                item.interactable = true;
            }
           
        }
        /// <summary>
        /// Lets the same path run from the inspector context menu without the fix event.
        /// </summary>
        [ContextMenu("Test Color")]
        public void ColorTest()
        {
            ColoringPart();
        }

    }
}
