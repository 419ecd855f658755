/*
 * Toggles camera movement through FPSManager each time the button on this object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Template
{
    public class CameraActiveButton : MonoBehaviour
    {

        public Image img;
        Button b;

        bool active;

        private void Awake()
        {
            b = GetComponent<Button>();
        }
        // Start is called before the first frame update
        void Start()
        {
            b.onClick.AddListener(Active);
        }

        public void Active()
        {
            // active starts false, so the first click passes true.
            active = !active;
            FPSManager.instance.ActiveMoveCamera(active);

        }

    }
}
