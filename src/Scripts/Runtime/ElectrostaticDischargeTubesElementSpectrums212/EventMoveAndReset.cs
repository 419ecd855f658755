/*
 * Moves one apparatus part back to its old point when clicked during stepIndexIn, then later
 * returns it. The move is refused while any other MoveRule is out, and isReturnBack stops
 * step-driven moves while this part is away. HandleLightOn, when the part has moved, invokes
 * enable and starts the CorotinePause built in Start with 5f and End. End turns the light off,
 * resets the cables, sends the part to its new point and latches isEnd, which makes later clicks
 * do nothing.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using WireTemplate;

namespace ElectrostaticDischargeTubesElementSpectrums212
{
    public class EventMoveAndReset : MonoBehaviour
    {
        public MoveToPointWithStep moveToPointWithStep;
        public CabelFIx cabelFIx;
        public GameObject light;
        public int stepIndexIn;
        public int indexInMovePoint;
        public int indexInInterAcion;

        public UnityEvent enable;
        public bool isMoved;
        bool isEnd;

        CorotinePause corotinePause;


        void Start()
        {
            corotinePause = new CorotinePause(5f, End);
            corotinePause.StartEvents();
        }
        void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        private void OnMouseDown()
        {
            if (!isEnd)
            {
                // The part can only be taken out during its own step, and only when it is not
                // already out.
                if (ListInstructionsManager.instance.currentIndex == stepIndexIn
                && !isMoved)
                {
                    if (moveToPointWithStep.GoToOldPos(indexInMovePoint))
                    {
                        isMoved = true;
                        moveToPointWithStep.isReturnBack = true;
                    }

                }

            }

        }

        void End()
        {
            // The reset happens only if the part is still out.
            if (isMoved)
            {
                isEnd = true;
                light.SetActive(false);
                cabelFIx.ResetValue();
                moveToPointWithStep.isReturnBack = false;
                moveToPointWithStep.GoToNewPos(indexInMovePoint);
                isMoved = false;
            }

        }


        public void HandleLightOn()
        {
            if (isMoved)
            {
                enable.Invoke();
                corotinePause.StartCorotinePause();
            }
        }
    }
}
