/*
 * OnFixLense disables this collider, shows the salt and lens images, focuses the camera on the
 * object and shows the close button. Clicking close hides the button and the lens image, ends the
 * focus, turns repositioning and dragging back on and completes the current step.
 */
using UnityEngine;
using UnityEngine.UI;
using  Template;

namespace Salt
{
    public class EventMoveLens : MonoBehaviour
    {
        [SerializeField] float waitTime = 6f;
        [SerializeField] GameObject saltImage;
        [SerializeField] GameObject saltLensImage;
        [SerializeField] UnityEngine.UI.Button closeButton;

        [SerializeField] CameraFucosOnObject onObject;
        DragGameObject dragGame;
        RepostionObject repostion;
        Collider collider;
        // Start is called before the first frame update
        void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            collider = GetComponent<Collider>();
            repostion = GetComponent<RepostionObject>();
            closeButton.onClick.AddListener(CompleteFocus);
        }

        public void OnFixLense()
        {
            // The collider stays off after closing, so the lens cannot be fixed and trigger the
            // sequence a second time.
            collider.enabled = false;
            saltImage.SetActive(true);
            saltLensImage.SetActive(true);
            onObject.FocusOn();
            closeButton.gameObject.SetActive(true);
        }

        void CompleteFocus()
        {
            closeButton.gameObject.SetActive(false);
            saltLensImage.SetActive(false);
            onObject.FocusOff();
            repostion.activeRepostion = true;
            dragGame.blockDrag = false;
            StepsOrderManager.instance.SetStepCompleted();
        }
    }
}
