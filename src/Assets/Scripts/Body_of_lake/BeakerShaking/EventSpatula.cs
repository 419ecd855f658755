/*
 * Runs the stirring step. When the spatula enters a trigger whose GameObject name equals
 * otherName, rotation, repositioning, dragging and height control are switched off, the mix
 * animation starts with AnimationEnd as its callback, and a 2-second CorotinePause begins. When
 * the pause ends it calls StartAnimation, which plays the ice clip on every animator in ice.
 * AnimationEnd turns the drag components back on and marks step 6 complete. The pause is created
 * in Start and its events are released in OnDestroy.
 */
using Template;
using UnityEngine;

namespace Heateing_Curve
{
    public class EventSpatula : MonoBehaviour
    {
        [SerializeField]
        private string otherName;

        [SerializeField]
        private Animator[] ice;

        private SpatulaMixAnmation spatulaMixAnmation;
        private RotateWhenDrag rotateWhenDrag;
        private RepostionObject repostionObject;
        private DragGameObject dragGameObject;

        private CorotinePause corotinePause;
        private ObjectHight objectHight;

        private void Start()
        {
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            objectHight = GetComponent<ObjectHight>();
            // CorotinePause is built here because it needs StartAnimation as its callback, so
            // Start must have run before any trigger arrives.
            corotinePause = new CorotinePause(2f, StartAnimation);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void OnTriggerEnter(Collider other)
        {
            // Matching is by exact GameObject name, so any other collider entering the trigger is
            // ignored.
            if (other.gameObject.name == otherName)
            {
                rotateWhenDrag.enabled = false;
                repostionObject.enabled = false;
                dragGameObject.blockDrag = true;
                objectHight.enabled = false;
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
                SoundSceneManager.instance.PlayClip(1);
                corotinePause.StartCorotinePause();
                XAPISender.instance.SendLRSEvent("Stirred the water and ice mixture", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
        }

        /// <summary>
        /// Undoes each switch made in OnTriggerEnter, so the spatula can be dragged again after the
        /// step completes.
        /// </summary>
        private void AnimationEnd()
        {
            rotateWhenDrag.enabled = true;
            dragGameObject.blockDrag = false;
            repostionObject.enabled = true;
            objectHight.enabled = true;
            StepsOrderManager.instance.SetStepCompleted(6);
        }

        private void StartAnimation()
        {
            foreach (var item in ice)
            {
                item.SetBool("PlayAnim", true);
                item.Play("IceAnim");
            }
        }

        private void OnMouseDown()
        {
            XAPISender.instance.SendLRSEvent("Stir rod picked up", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
        }
    }
}
