/*
 * Disposes of a slice that is dropped into the object named "container". The trigger locks
 * dragging and repositioning and turns off the slice's rotation and collider. A DOTween sequence
 * then moves, rotates and lowers the slice, and finally hides it and advances the experiment.
 * isInTrash limits this to the first entry.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace living_organisms_composed
{
public class SliceOnTrash : MonoBehaviour
{
    [SerializeField] private Transform sliceToMove;
    [SerializeField] private Transform sliceRotate;
    [SerializeField] private GameObject slice;
    public DragGameObject drag;
    public GameObject cover;
    public RepostionObject repostion;
    public ExperimentManagers experimentManager;
    private bool isInTrash;

    public bool IsInTrash { get => isInTrash; set => isInTrash = value; }

    /// <summary>
    /// At instruction index 17, a click on the slice blocks step switching through EventsManager,
    /// if one exists.
    /// </summary>
    private void OnMouseDown()
    {
        if (ListInstructionsManager.instance.currentIndex == 17)
        {
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "container" && !isInTrash)
        {
            cover.SetActive(false);
            drag.blockDrag = true;
            repostion.activeRepostion = false;
            slice.GetComponent<RotateWhenDrag>().enabled = false;
            slice.GetComponent<Collider>().enabled = false;
            SliceAnimation();
            
            // Set right after the sequence starts, so any later trigger entries are ignored.
            isInTrash = true;
        }
    }
    private void SliceAnimation()
    {
        // The steps run one after another, 0.7 s in total: 0.2 s to sliceToMove, 0.3 s to
        // sliceRotate's angles, then 0.2 s dropping 0.2 units. The drop target is taken from the
        // slice's height when the sequence is built, not after the first move.
        DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
        sequence.Append(slice.transform.DOMove(sliceToMove.position, 0.2f))
                .Append(slice.transform.DORotate(sliceRotate.eulerAngles, 0.3f))
                .Append(slice.transform.DOMoveY(slice.transform.position.y - 0.2f, 0.2f))
                .OnComplete(() =>
                {
                   slice.SetActive(false);
                   experimentManager.NextEvent();
                });
    }
}
}
