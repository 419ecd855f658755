/*
 * Takes a tube part out and puts it back by clicking, in step with the instruction list and the
 * wiring. HandleMouse, reached from OnMouseDown or OnMouseDownChildren, does nothing while
 * button3DV1 is on. At stepIndexIn it pulls the part back through MoveToPointWithStep; at
 * stepIndexOut, with the wire's button off, it resets the cables, returns the part and completes
 * that step. HandleLight and HandleLightOn pause and resume the Animator around the light, and
 * HandleLightOn starts the wire check when the wire rule is done. HandleShadow starts a camera
 * focus once. The MoveRule type used by MoveToPointWithStep is also declared here.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using WireTemplate;

namespace propertiesCathodeRays216
{
    public class EventMoveAndReset : MonoBehaviour
    {
        public MoveToPointWithStep moveToPointWithStep;
        public CabelFIx cabelFIx;
        public Template.Button3DV1 button3DV1;
        public GameObject light;
        public string wheelInit;
        public string close;
        public int stopStepIndex;

        public int stepIndexLight;
        public int stepIndexIn;
        public int stepIndexOut;
        public int indexInMovePoint;

        public BoxCollider[] enableBoxCollider;
        public CameraSwithForFocus cameraSwithForFocus;

        private bool isMoved;
        private bool isShadowDone;

        private float speed;
        public UnityEvent enable;
        /// <summary>
        /// Latches after the first wire check in HandleLightOn, so CheckAllWire runs at most once.
        /// </summary>
        private bool isDone;
        private void OnMouseDown()
        {
            HandleMouse();
        }
        public void HandleMouse()
        {
            if (button3DV1.isOn)
                return;

            if (ListInstructionsManager.instance.currentIndex == stepIndexIn && !isMoved)
            {
               // Fails while any other MoveRule is out, in which case isMoved stays false.
               if(moveToPointWithStep.GoToOldPos(indexInMovePoint))
                {
                    isMoved = true;
                    moveToPointWithStep.isReturnBack = true;
                }
            }
            else if (ListInstructionsManager.instance.currentIndex == stepIndexOut&&isMoved)
            {
                // The part can only go back while the ElectricWire's own button is off.
                if (!cabelFIx.GetComponent<ElectricWire>().button3Dv1.isOn)
                {
                    cabelFIx.ResetValue();
                    moveToPointWithStep.isReturnBack = false;
                    moveToPointWithStep.GoToNewPos(indexInMovePoint);
                    // Completes the step here because returning the part is what finishes
                    // stepIndexOut.
                    StepsOrderTemplate.instance.SetStepCompleted(stepIndexOut);
                    isMoved = false;
                }
             
            }
        }
        public void HandleLight()
        {
            light.SetActive(false);

            if (GetComponent<Animator>())
            {
                // Disabling the Animator stops it updating, which freezes the animation, unless it
                // is in the wheelInit state.
                if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(wheelInit))
                {
                    GetComponent<Animator>().enabled = false;
                }
            }

         
            if (ListInstructionsManager.instance.currentIndex == stepIndexIn
            || ListInstructionsManager.instance.currentIndex == stepIndexLight
            || ListInstructionsManager.instance.currentIndex == stepIndexOut)
            {
                // When stopStepIndex equals the current step, the colliders stay as they are.
                if (ListInstructionsManager.instance.currentIndex == stopStepIndex)
                    return;
                foreach (BoxCollider boxCollider in enableBoxCollider)
                {
                    boxCollider.enabled = true;
                }
            }
        }
        public void HandleLightOn(int index)
        {
            if (GetComponent<Animator>())
            {
                if (!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(wheelInit))
                {
                    GetComponent<Animator>().enabled = true;
                }
            }
            // enable fires only when the given wire rule is done and the part is out.
            if (cabelFIx.GetComponent<ElectricWire>().rules[index].isDone && isMoved)
            {
                enable.Invoke();
                if (!isDone)
                {
                    cabelFIx.GetComponent<ElectricWire>().currentInex = index;
                    cabelFIx.GetComponent<ElectricWire>().CheckAllWire();
                    isDone = true;
                }
            }
            // Once the part is back during stepIndexOut, the button's collider is turned off so it
            // cannot be pressed again.
            if (ListInstructionsManager.instance.currentIndex == stepIndexOut&&!isMoved)
            {
                button3DV1.GetComponent<BoxCollider>().enabled = false;
            }
        }

        public void HandleShadow()
        {
            if (!isShadowDone)
            {
                // Starts the focus from the main camera's CameraFucosOnObject, and isShadowDone
                // limits this to the first call.
                cameraSwithForFocus.StartFucos(FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>());
                isShadowDone = true;
            }

        }

     
    }
    [System.Serializable]
    public class MoveRule
    {
        public Transform moveObject;
        public Transform oldPos;
        public Transform newPos;
        public bool isMoved;
        public int stepindex;
    }
}
