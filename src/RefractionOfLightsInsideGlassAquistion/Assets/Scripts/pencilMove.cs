/*
 * Moves a pencil together with a ruler through drawing strokes grouped by MoveRule, with count
 * selecting the current rule. A click, when IsReady is set and no move is running, sends the
 * pencil to its current point through MoveToPoint. Step switching stays off until that point's
 * endMove event fires. The end handler then either advances within the rule, raising halfDone at
 * currentIndexEvent and scheduling InitMove, or on the last point returns both tools to their
 * start poses, raises done and moves on to the next rule. InitMove places pencil and ruler for the
 * next stroke and advances both indices.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace RefractionOfLightInsideGlass397
{
    /// <summary>
    /// One drawing sequence, with pencil points in indexsMove and ruler points in indexsMoveRuler,
    /// each tracked by its own position. halfDone fires when currentIndex reaches
    /// currentIndexEvent, and done fires when the sequence ends.
    /// </summary>
    [System.Serializable]
    public class MoveRule
    {
        public int[] indexsMove;
        public int currentIndex;
        public int[] indexsMoveRuler;
        public int currentIndexRuler;
        public int currentIndexEvent;
        public UnityEvent halfDone;
        public UnityEvent done;
    }
    public class pencilMove : MonoBehaviour
    {
        public MoveToPoint moveToPointRuler;
        public MoveRule[] moveRules;
        public Transform initPos;
        public Transform initPosRuler;
        public float delayInitMove;
        public int indexPencilSetRotate;
        /// <summary>
        /// Index of the current MoveRule; it advances when a rule finishes.
        /// </summary>
        public int count;
        public bool isReady;
        private MoveToPoint moveToPoint;
        private AudioSource audioSource;
        /// <summary>
        /// True from a click until InitMove has placed the tools for the next stroke.
        /// </summary>
        private bool inUse;
        public bool IsReady { get => isReady; set => isReady = value; }

        private void Awake()
        {
            moveToPoint = GetComponent<MoveToPoint>();
            audioSource = GetComponent<AudioSource>();
        }

        private void OnMouseDown()
        {
            if (!inUse && IsReady)
            {
                Move();
            }
        }

        public void Move()
        {
            int moveIndex = moveRules[count].indexsMove[moveRules[count].currentIndex];
            inUse = true;
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder1();
            audioSource.Play();
            moveToPoint.MoveTo(moveIndex);
            // Declared before it is assigned so the handler can remove itself from endMove on its
            // first call.
            UnityAction onEndMove = null;
            onEndMove = () =>
            {
                moveToPoint.movmentElements[moveIndex].endMove.RemoveListener(onEndMove);
                // Example with four points: a Move at currentIndex 0 ends by raising it to 1.
                // Since 1 is not the last index, InitMove moves to point 1 after delayInitMove and
                // leaves currentIndex at 2. The next click moves to point 2 and the end raises the
                // index to 3.
                if (moveRules[count].indexsMove.Length - 1 > moveRules[count].currentIndex)
                {
                    moveRules[count].currentIndex++;
                    if (moveRules[count].currentIndexEvent == moveRules[count].currentIndex)
                        moveRules[count].halfDone.Invoke();
                    // When the new index is the last one, no InitMove runs and inUse stays true.
                    // Clicks are then ignored, and the last point is reached only by a direct call
                    // to Move.
                    if (moveRules[count].indexsMove.Length - 1 != moveRules[count].currentIndex)
                    {
                        StartInitMove(true);
                    }
                }
                else
                {
                    // isReady must be set true again before the next rule accepts clicks.
                    isReady = false;
                    inUse = false;
                    RepostionTools();
                    moveRules[count].done.Invoke();
                    // count moves on only after done, so done listeners still see the finished
                    // rule through count.
                    count++;
                }
                if (EventsManager.instance)
                    EventsManager.instance.EnableSwitchStepsOrder1();
            };
            moveToPoint.movmentElements[moveIndex].endMove.AddListener(onEndMove);
        }

        public void StartInitMove(bool isWait)
        {
            StartCoroutine(InitMove(isWait));
        }

        IEnumerator InitMove(bool isWait)
        {
            int moveIndex = moveRules[count].indexsMove[moveRules[count].currentIndex];
            int moveIndexRuler = moveRules[count].indexsMoveRuler[moveRules[count].currentIndexRuler];
            if (isWait)
                yield return new WaitForSeconds(delayInitMove);
            // Yields once more even without the delay, so the move never runs inside the
            // StartInitMove call itself.
            yield return new WaitForSeconds(0);
            inUse = false;
            moveToPoint.MoveTo(moveIndex);
            // The pencil always takes rotation indexPencilSetRotate, while the ruler's rotation
            // index follows its move point.
            moveToPoint.GetComponent<SetRotateObject>().SetRotation(indexPencilSetRotate);
            moveToPointRuler.MoveTo(moveIndexRuler);
            moveToPointRuler.GetComponent<SetRotateObject>().SetRotation(moveIndexRuler);
            // Both indices move past the points just used, so the next click goes to the following
            // pencil point.
            moveRules[count].currentIndex++;
            moveRules[count].currentIndexRuler++;
        }

        private void RepostionTools()
        {
            // Both tools return to their start poses over one second.
            transform.DOMove(initPos.position, 1);
            transform.DORotateQuaternion(initPos.rotation, 1);
            moveToPointRuler.transform.DOMove(initPosRuler.position, 1);
            moveToPointRuler.transform.DORotateQuaternion(initPosRuler.rotation, 1);
        }
    }
}
