/*
 * Blocks dragging of the tools in blockedTools between the startFill and endFill events of the
 * RotateToEmpty on the same GameObject. Awake hooks startFill to set blockDrag on each tool and
 * endFill to clear it.
 */
using UnityEngine;
using Template;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace UseTheUniversalIndicator
{
    public class BlockWhenUse : MonoBehaviour
    {
        public DragGameObject[] blockedTools;

        RotateToEmpty rotateTo;

        void Awake()
        {
            rotateTo = GetComponent<RotateToEmpty>();
            rotateTo.startFill.AddListener(() => StartBlocked());
            rotateTo.endFill.AddListener(() => RemoveBlocked());
        }


        public void StartBlocked()
        {

            foreach (DragGameObject dg in blockedTools)
            {
                dg.blockDrag = true;
            }
        }
        public void RemoveBlocked()
        {
            foreach (DragGameObject dg in blockedTools)
            {
                dg.blockDrag = false;
            }
        }
        
    }
}
