/*
 * Button handler that leaves the zoomed view: it shows the zoom in button and asks
 * ZoomInOutManager to reset the camera. It then hides the button container and this button's own
 * object.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace ZoomInOut
{
    public class ZoomOut : MonoBehaviour
    {
        [SerializeField] ZoomInOutManager zoomInOutManager;
        public GameObject zoomInButtonObj;
        public GameObject buttonsContainer;
        Button button;

        // Start is called before the first frame update
        void Start()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(ResetZoom);
        }

        private void ResetZoom()
        {
            zoomInButtonObj.SetActive(true);
            zoomInOutManager.ResetZoom();
            buttonsContainer.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }
}
