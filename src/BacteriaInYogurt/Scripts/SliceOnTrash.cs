/*
 * Disposes of the slide when it touches an object named "container". It blocks dragging and
 * repositioning, disables the slide's rotation and collider, and plays a move-rotate-drop tween.
 * When the tween ends, it hides the slide, completes the step and re-enables step switching.
 */
using DG.Tweening;
using UnityEngine;

namespace BacteriaInYogurt
{
  public class SliceOnTrash : MonoBehaviour
  {
    [SerializeField] private Transform sliceToMove;
    [SerializeField] private Transform sliceRotate;

    [SerializeField] private GameObject slice;


    public Template.DragGameObject drag;

    public Template.RepostionObject repostion;
    
    /// <summary>
    /// Guards against replaying the disposal if the trigger fires again.
    /// </summary>
    bool isInTrash;
    private void OnTriggerEnter(Collider other)
    {
      if (other.gameObject.name == "container")
      {
          // Step switching is disabled on every entry, including repeated ones after disposal has
          // started.
          if (Template.EventsManager.instance)
              Template.EventsManager.instance.DisableSwitchStepsOrder();


          if (!isInTrash)
          {
            drag.blockDrag = true;
            repostion.activeRepostion = false;

            slice.GetComponent<Template.RotateWhenDrag>().enabled = false;

            slice.GetComponent<Collider>().enabled = false;

            SliceAnimation();

            isInTrash = true;
          }
        }
    }

    private void SliceAnimation()
    {
      // Moves the slide to the target's x, then its y, for 1.5 s each. It then rotates to the
      // rotation target's angles in 0.5 s and sinks 0.2 units in 0.5 s. The drop uses the slide's
      // y captured when the sequence is built.
      DOTween.Sequence().Append(slice.transform.DOMoveX(sliceToMove.position.x, 1.5f)).Append(slice.transform.DOMoveY(sliceToMove.position.y, 1.5f)).Append(slice.transform.DORotate(sliceRotate.eulerAngles, 0.5f)).Append(slice.transform.DOMoveY(slice.transform.position.y - 0.2f, 0.5f)).OnComplete(() =>
      {
        slice.SetActive(false);
        StepsOrderManager.instance.SetStepCompleted();

            if (Template.EventsManager.instance)
                Template.EventsManager.instance.EnableSwitchStepsOrder();
        });
    }
  }
}
