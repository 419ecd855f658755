/*
 * Handles the glass spoon stirring the beaker. When it enters objectName it stops dragging,
 * rotation and repositioning, plays the mix animation, starts a pause and sends a completed event.
 * The animation callback restores dragging and completes the step, and the pause callback colours
 * the solution and shrinks the drips.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace SoduimCopperExp
{
    public class MoveGlassSpoon : MonoBehaviour
    {
        [SerializeField]
        private string objectName="Beaker1";
        [SerializeField]
        private GameObject drips;
        public ColoringElemnet blendElemnet;
        private RepostionObject repostionObject;
        private RotateWhenDrag whenDrag;
        private DragGameObject dragGame;
        private SpatulaMixAnmation spatulaMix;
        private CorotinePause corotinePause;
        private ClampDragObjects clampDrag;




        private void Start()
        {
            repostionObject = GetComponent<RepostionObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            dragGame = GetComponent<DragGameObject>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
            clampDrag = GetComponent<ClampDragObjects>();
            // Built with 2 and ActiveSoduimMatirels, so colouring follows the pause started on
            // contact rather than the animation's end.
            corotinePause = new CorotinePause(2, ActiveSoduimMatirels);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void OnTriggerEnter(Collider other)
        {
            if(other.gameObject.name == objectName)
            {
                dragGame.blockDrag = true;
                whenDrag.enabled = false;
                repostionObject.activeRepostion = false;
                clampDrag.enabled = false;
                // AnimationEnd is passed as the finish callback, which returns control to the
                // player.
                spatulaMix.PlayMixAnimation(AnimationEnd);
                corotinePause.StartCorotinePause();
                XAPISender.instance.SendLRSEvent("Mix material with water", "http://adlnet.gov/expapi/verbs/completed", "");
            }
        }

        void AnimationEnd()
        {
            dragGame.blockDrag = false;
            whenDrag.enabled = true;
            repostionObject.activeRepostion = true;
            // StepsOrderManager here is this namespace's subclass, reached through its own static
            // instance.
            StepsOrderManager.instance.SetStepCompleted();
        }

        void ActiveSoduimMatirels()
        {
            blendElemnet.Coloring();
            // The drips shrink to zero scale over 5 seconds.
            drips.transform.DOScale(new Vector3(0,0,0), 5);
        }
    }
}
