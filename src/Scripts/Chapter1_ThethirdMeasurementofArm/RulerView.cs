/*
 * Wires the view button so that each click calls FPSManager.SetFocusCameraOn; the listener is
 * added in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace HorzMov_58
{
    public class RulerView : MonoBehaviour
    {
        [SerializeField]
        public Button viewButton;
        void Start()
        {
            viewButton.onClick.AddListener(ShowRulerView);
        }
        private void ShowRulerView()
        {
            FPSManager.instance.SetFocusCameraOn();
        }

    }
}
