/*
 * While the object is dragged, shows an indicator whose text is the local X position converted by
 * ExpManager into a whole number followed by UnitName. The indicator slides along its local X axis
 * only while that X lies within the ruler. Pressing the mouse on the object fires onMoved and sets
 * isDragged; releasing the mouse clears it.
 */
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace Shadow_characteristics_convex_lens
{
    [RequireComponent(typeof(Template.DragGameObject))]
    public class DragIndicator : MonoBehaviour
    {

        public GameObject Indicator;
        public string UnitName = "cm";
        public UnityEngine.UI.Text IndicatorText;
        public UnityEngine.Events.UnityEvent onMoved;
        public Template.DragGameObject DragScript;

        private void LateUpdate()
        {
            if (DragScript.isDraging)
            {
                // The indicator is switched on during the first dragged frame; nothing here hides
                // it again.
                if (!Indicator.activeSelf)
                    Indicator.SetActive(true);

                float locX = transform.localPosition.x;
                int real_dist = ExpManager.instance.LensStandRealPosition(locX);
                IndicatorText.text = real_dist.ToString() + UnitName;

                //indicator should not move out of the ruler
                if (ExpManager.instance.IsWithinRuler(locX))
                {

                    Vector3 indPos = Indicator.transform.localPosition;
                    indPos.x = locX;
                    Indicator.transform.localPosition = indPos;
                }
            }
        }

        public bool isDragged;

        void OnMouseDown()
        {
            onMoved.Invoke();
            isDragged = true;
        }

        void OnMouseUp()
        {
            isDragged = false;
        }
    }
}
