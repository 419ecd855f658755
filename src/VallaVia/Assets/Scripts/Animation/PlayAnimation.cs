/*
 * Tweens a target object's local x with DOTween between two set values over one shared duration.
 * Move1 chains into Move2 through OnComplete, so the object goes out and back, while Open and
 * Close each run just one leg.
 */
using UnityEngine;
using DG.Tweening;
namespace AnimationMove
{
    public class PlayAnimation : MonoBehaviour
    {
        public GameObject obj;
        public float move1Value;
        public float move2Value;
        public float duration = 10;
        public void Move1()
        {
            // Move2 starts only after this tween completes, so the return leg begins after the
            // full duration.
            obj.transform.DOLocalMoveX(move1Value, duration).OnComplete(Move2);
        }
        public void Move2()
        {
            obj.transform.DOLocalMoveX(move2Value, duration);
        }
        public void Open()
        {
            obj.transform.DOLocalMoveX(move1Value, duration);
        }
        public void Close()
        {
            obj.transform.DOLocalMoveX(move2Value, duration);
        }
        [ContextMenu("Move")]
        public void Mov()
        {
            Move1();
        }

    }
}
