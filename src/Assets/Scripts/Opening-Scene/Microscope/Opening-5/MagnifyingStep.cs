/*
 * Ends the magnifying view when the close button is pressed. It hides the button, the cut knot and
 * the magnified roots, shows rootsOrginal and drops the camera focus. It then lets this object be
 * dragged and repositioned again and completes the current step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Symbiosis
{
    public class MagnifyingStep : MonoBehaviour
    {
        public SpriteRenderer roots;
        public Button close;
        public GameObject rootsOrginal;
        public SpriteRenderer knotAfterCut;
        public Template.CameraFucosOnObject onObject;
        Template.DragGameObject dragGame;
        Template.RepostionObject repostion;
        void Start()
        {
            dragGame = GetComponent<Template.DragGameObject>();
            repostion = GetComponent<Template.RepostionObject>();
            // The listener is added in Start, so a press can only be handled after both component
            // lookups above are done.
            close.onClick.AddListener(CompleteFocus);
        }
        void CompleteFocus()
        {
            close.gameObject.SetActive(false);
            knotAfterCut.enabled = false;
            roots.enabled = false;
            rootsOrginal.SetActive(true);
            onObject.FocusOff();
            repostion.activeRepostion = true;
            dragGame.blockDrag = false;
            StepsOrderManager.instance.SetStepCompleted();

        }
    }
}
