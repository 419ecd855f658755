/*
 * Wires the attached Button so a click calls FPSManager.ActiveHelperCamera(2, true), shows the
 * reset button and hides this button's own object, so it can't be clicked again until re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Refraction
{
    public class ProtractorButton : MonoBehaviour
    {
        public GameObject resetButton;
        Button button;
        // Start is called before the first frame update
        void Start()
        {
            button = GetComponent<Button>();
            button.onClick.AddListener(ActiveCamera);
        }

        void ActiveCamera()
        {
            Template.FPSManager.instance.ActiveHelperCamera(2, true);
            resetButton.SetActive(true);
            button.gameObject.SetActive(false);
        }
    }
}
