/*
 * Invokes mouseDown on the first click only, and after that first click it no longer shows the
 * guide arrow.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Factors_affecting_kinetic
{
    public class KeyButtonClicked : MonoBehaviour
    {

        [SerializeField] UnityEvent mouseDown;
        [SerializeField] private GameObject arrow;
        bool isClicked;

        public void ActiveArrow()
        {
            // Only shows the arrow and never hides it, so hiding it is left to listeners of
            // mouseDown.
            if (!isClicked)
            {
                arrow.SetActive(true);
            }
        }

        private void OnMouseDown()
        {
            if (!isClicked)
            {
                mouseDown.Invoke();
                isClicked = true;
            }
        }
    }
}
