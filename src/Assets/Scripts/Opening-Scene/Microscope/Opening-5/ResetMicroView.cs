/*
 * Resets the microscope view from a 3D reset button. A press nudges the button sideways and snaps
 * it back. It then frees the slide from the scope, resets the lens image and the camera, and plays
 * the remove-slide animation. It also disables every swichers collider.
 */
using DG.Tweening;
using UnityEngine;

namespace Symbiosis
{
    public class ResetMicroView : MonoBehaviour
    {
        public Collider[] swichers;
        public Template.RepostionObject repostion;
        public Template.FixObject fix;
        public Template.DragGameObject drag;
        public UnityStandardAssets.Utility.FollowTarget followTarget;
        public BoxCollider boxCollider;
        public MicroScope.SlideData slideData;
        public AnimationMove.PlayAnimation removeSlide;
        public Template.Button3D resetButton;
        public GameObject arrow;
        public GameObject resetCard;
        Vector3 initPos;
        int index;
        void Start()
        {

            // The start position is kept so each press can snap the button back after the nudge.
            initPos = resetButton.transform.position;
        }
        void Awake()
        {
            // OnMouseDown is also called by Unity when this object's own collider is clicked, so
            // both inputs run the same reset.
            resetButton.SwitchEvent.AddListener(() => { OnMouseDown(); });
        }
        void OnMouseDown()
        {
            // Moves the button 0.0007 units along x over 0.3 seconds. Only when that finishes does
            // it reset, so the reset happens 0.3 seconds after the press.
            DOTween.Sequence().Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + .0007f, .3f)).OnComplete(() =>
            {
                resetButton.transform.position = initPos;
                ResetMicro();
                arrow.SetActive(false);
            });
        }
        public void ResetMicro()
        {
            Template.MicroCameraMove.instance.SetMicroCamInActive();
            Template.ListInstructionsManager.instance.SetComplete();
            repostion.enabled = true;
            followTarget.enabled = false;
            drag.blockDrag = false;
            fix.isFixed = false;
            boxCollider.enabled = true;
            MicroScope.LensMicroScopeManager.instance.ResetImage();
            resetCard.SetActive(false);
            // Open is called right before Close on the same animation object.
            removeSlide.Open();
            removeSlide.Close();
            foreach (var item in swichers)
            {
                item.enabled = false;
            }
        }
    }
}
