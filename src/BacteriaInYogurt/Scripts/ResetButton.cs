/*
 * Drives a 3D reset button. A press nudges the button and, once the tween ends, puts it back and
 * returns the slide and microscope to their starting state.
 */
using DG.Tweening;
using MicroScope;
using Template;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace BacteriaInYogurt
{
  public class ResetButton : MonoBehaviour
  {
    public RepostionObject repostion;

    public FixObject fix;

    public DragGameObject drag;
    public FollowTarget followTarget;

    public BoxCollider boxCollider;

    public SlideData slideData;

    public AnimationMove.PlayAnimation removeSlide;

    public Collider[] swichers;

    public Button3D resetButton;

    public BrokenSliceEvent sliceEvents;

    public GameObject arrow;

    public GameObject resetCard;

    Vector3 initPos;

    private int index;

    void Start()
    {
      // The resting position is stored once, so each press snaps back to the same place.
      initPos = resetButton.transform.position;
    }

    private void Awake()
    {
      // The button's SwitchEvent is routed to the same press handler.
      resetButton.SwitchEvent.AddListener(() => OnMouseDown());
    }

    private void OnMouseDown()
    {
      // Moves the button 0.0007 units along x over 0.3 seconds, then resets it and runs ResetMicro
      // when the tween completes.
      DOTween.Sequence().Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f, 0.3f)).OnComplete(() =>
      {
        resetButton.transform.position = initPos;
        ResetMicro();
        arrow.SetActive(false);
      });
    }

    public void ResetMicro()
    {
        Template.MicroCameraMove.instance.SetMicroCamInActive();
        // Marks the current instruction complete.
        ListInstructionsManager.instance.SetComplete();

        // Makes the slide movable again and releases it from the stage.
        repostion.enabled = true;
      followTarget.enabled = false;

      drag.blockDrag = false;

      fix.isFixed = false;
      boxCollider.enabled = true;

      MicroScope.LensMicroScopeManager.instance.ResetImage();
      
      resetCard.SetActive(false);

      // Open and Close run back to back on the slide-removal animation.
      removeSlide.Open();
      removeSlide.Close();

      // Disables every switcher collider.
      foreach (var swich in swichers)
        swich.enabled = false;
    }

  }
}
