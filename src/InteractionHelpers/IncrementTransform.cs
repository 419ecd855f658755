/*
 * Tweens obj with DOTween to this component's own position plus an offset over durationMove
 * seconds, and sets complete once the tween finishes.
 */
using UnityEngine;
using DG.Tweening;

namespace Template
{
    public class IncrementTransform : MonoBehaviour
    {
        public GameObject obj;
        public float durationMove;
        public bool complete;

        public void IncrementPosition(Vector3 incrementValue)
        {
            Vector3 finalPostion = new Vector3(transform.position.x + incrementValue.x, transform.position.y + incrementValue.y, transform.position.z + incrementValue.z);
            obj.transform.DOMove(finalPostion, durationMove).OnComplete(()=>{
               complete = true;
            });
        }
    }
}
