/*
 * Shows the zoom-in button the first time the pointer is over this object while active is set,
 * then clears active.
 */
using UnityEngine;

namespace Template
{
    public class ShowZoomInButton : MonoBehaviour
    {
        [SerializeField] GameObject zoomInButton;
        public bool active;
        private void OnMouseOver()
        {
            if (active)
            {
                zoomInButton.SetActive(true);
                active = false;
            }
        }
    }
}
