/*
 * Button handler that enters the zoomed view, setting the orbit target before ZoomIn so ZoomCamera
 * orbits the right object once rotation is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZoomInOut
{
    public class ZoomToObject : MonoBehaviour
    {
        [SerializeField] ZoomInOutManager zoomInOutManager;
        Button button;

        void Start()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(ZoomIn);
        }

        private void ZoomIn()
        {
            zoomInOutManager.SwitchButtons();
            zoomInOutManager.RotationTarget();
            zoomInOutManager.ZoomIn();
        }
    }
}
