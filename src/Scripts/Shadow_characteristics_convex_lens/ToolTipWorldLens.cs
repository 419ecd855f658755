/*
 * Shows a tooltip for a world object. It appears at once on mouse down, or after countLate frames
 * of hovering, since OnMouseOver runs every frame. It hides while the object is dragged, one
 * second after release, and exitTime seconds after the pointer leaves. All handlers act only while
 * the component is enabled.
 */
using System.Collections;
using Template;
using UnityEngine;

namespace Shadow_characteristics_convex_lens
{
    public class ToolTipWorldLens : MonoBehaviour
    {
        [SerializeField]
        private int countLate = 200;
        [SerializeField]
        private GameObject toolTipObject;
        [SerializeField]
        private float exitTime;

        private int count;

        private DragGameObject dragGameObject;
        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
        }
        // Use this for initialization
        void Start()
        {
            ResetCount();
        }
        private void OnMouseDown()
        {
            if (enabled)
            {
                toolTipObject.SetActive(true);
            }
        }
        private void OnMouseUp()
        {
            if (enabled)
            {
                ResetCount();
                StartCoroutine(ActivtAfter(false, 1f));
            }
        }
        private void OnMouseOver()
        {
            if (enabled)
            {
                if (dragGameObject && dragGameObject.isDraging)
                {
                    toolTipObject.SetActive(false);
                    return;
                }
                // With the default 200 the tooltip appears after 200 hover frames, about 3.3
                // seconds at 60 fps.
                count--;
                if (count <= 0)
                {
                    toolTipObject.SetActive(true);
                }
            }
        }
        private void OnMouseExit()
        {
            if (enabled)
            {
                // The count restarts so the next hover waits the full delay again.
                ResetCount();
                StartCoroutine(ActivtAfter(false, exitTime));
            }
        }
        private void ResetCount()
        {
            count = countLate;
        }
        /// <summary>
        /// Hides or shows the tooltip after the given delay. It runs to the end even if the pointer
        /// comes back in the meantime.
        /// </summary>
        IEnumerator ActivtAfter(bool value, float time)
        {
            yield return new WaitForSeconds(time);
            toolTipObject.SetActive(value);
        }
    }
}
