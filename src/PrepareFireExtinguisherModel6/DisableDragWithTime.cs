/*
 * Applies a drag block or unblock to this object, but only after any current drag block has been
 * lifted.
 */
using System.Collections;
using UnityEngine;
using Template;
namespace PrepareFireExtinguisherModel6
{
    public class DisableDragWithTime : MonoBehaviour
    {
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        public void StartBlockDrag(bool block)
        {
            StartCoroutine(BlockDrag(block)); ;
        }
        IEnumerator BlockDrag(bool block)
        {
            // Waits while blockDrag is true. Then blockDrag, activeRepostion and the
            // RepostionObject's enabled flag all take the value passed in.
            yield return new WaitWhile(() => dragGameObject.blockDrag);
            dragGameObject.blockDrag = block;
            repostionObject.activeRepostion = block;
            repostionObject.enabled = block;
        }
    }
}
