/*
 * Runs a two-stage scalpel tool by trigger contact. The first touch of the object named objectName
 * cuts. It locks the scalpel, plays path animation 0, moves the lens camera to pose 0 and sets
 * isCut. After that, touching petriName plays animation 1 and lens pose 1. CutAnimation hands
 * control back and returns to the main camera.
 */
using UnityEngine;

namespace Symbiosis
{
    public class ScalpelStep : MonoBehaviour
    {
        [SerializeField] string objectName;
        [SerializeField] string petriName;
        [SerializeField] GameObject knot,arrow;
        public EvvitiaTemplate.CameraLenseManagerV1 cameraLenseManagerVi;
        Template.DragGameObject dragGame;
        Template.RepostionObject repostion;
        Template.RotateWhenDrag rotateWhen;
        Template.MoveObjectPath objectPath;
        Collider collider;
        bool isCut;
        void Start()
        {
            dragGame = GetComponent<Template.DragGameObject>();
            repostion = GetComponent<Template.RepostionObject>();
            rotateWhen = GetComponent<Template.RotateWhenDrag>();
            objectPath = GetComponent<Template.MoveObjectPath>();
            collider = GetComponent<Collider>();
        }
        void OnTriggerEnter(Collider other)
        {
            // isCut makes the cut branch run only once. The petri branch below needs it to be true
            // first.
            if (other.gameObject.name == objectName && !isCut)
            {
                if (Template.InteractionTools.instance)
                {
                    Template.InteractionTools.instance.ActiveAll();
                }
                // Turning off the scalpel's own collider stops further trigger events. Drag and
                // repositioning are blocked until CutAnimation frees them.
                collider.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectPath.PlayMixAnimation(0);
                cameraLenseManagerVi.CameraLenseMovement(0);
                isCut = true;
            }
            if (other.gameObject.name == petriName && isCut)
            {
                collider.enabled = false;
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                rotateWhen.enabled = false;
                objectPath.PlayMixAnimation(1);
                cameraLenseManagerVi.CameraLenseMovement(1);
            }
        }

        public void CutAnimation()
        {
            // Only at instruction index 4 are the knot and arrow shown. The drag, reposition,
            // rotation and camera restore below always run.
            if (Template.ListInstructionsManager.instance.currentIndex == 4)
            {
                knot.SetActive(true);
                arrow.SetActive(true);
            }
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            rotateWhen.enabled = true;
            cameraLenseManagerVi.SwitchToMainCam();
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.RepostionTools();
            }

        }
    }
}
