/*
 * Seats a vernier on the tool being measured and takes it back. The vernier must be dragged into
 * the object named by the current tool entry. It then turns off its own dragging and colliders,
 * focuses the camera, and runs chained tweens that place it, open its top, slide the tool in and
 * close the top. ResetObjects reverses this to the start pose saved in Start, re-enables
 * everything, opens the tool's answer fields on first use and fires the tool's endEvent.
 * CurrentState selects the tool entry that both paths use.
 */
using UnityEngine;
using Template;
using MeasuringTools;
using DG.Tweening;

namespace MeasuringTools
{
    public class VernierManager : MonoBehaviour
    {
        /// <summary>
        /// Start pose, captured once in Start and restored by ResetObjects.
        /// </summary>
        Vector3 initPos;
        Vector3 initTopPos;
        Quaternion initRot;
        public GameObject top;
        public GameObject exitButton;
        [HideInInspector]
        public bool isMeasuring;
        public GameObject resetPlace;
        public VernierTool[] tool;
        public BoxCollider blockCollider;
        int currentState;
        /// <summary>
        /// There is no range check: the value must be a valid index into tool, because both methods
        /// index with it.
        /// </summary>
        public int CurrentState { get { return currentState; } 
            set {currentState = value;  } }
        // Start is called before the first frame update
        void Start()
        {
            initPos = transform.position;
            initRot = transform.rotation;
            initTopPos = top.transform.position;

        }
        void OnTriggerEnter(Collider other)
        {

            // Only a collision during a drag counts, and only with the object named by the current
            // tool's toolName.
            if (GetComponent<DragGameObject>().isDraging)
            {
                if (other.name.Equals(tool[currentState].toolName.name))
                {
                    blockCollider.enabled = true;
                    // Calls the drag handler's mouse-up directly, ending the current drag before
                    // the vernier is tweened.
                    GetComponent<DragGameObject>().OnMouseUp();
                    GetComponent<ClampDragObjects>().enabled = false;
                    GetComponent<RepostionObject>().enabled = false;
                    GetComponent<BoxCollider>().enabled = false;
                    InteractionTools.instance.ActiveAll();
                    FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOn(tool[currentState].camera);
                    tool[currentState].toolName.GetComponent<ClampDragObjects>().enabled = false;
                    transform.DOMove(tool[currentState].toolPos.transform.position, 0.7f);
                    // Move and rotate to toolPos over 0.7 seconds. After the rotation, the top
                    // opens to topPlace shifted 0.01 toward -x, the tool slides to toolInnerPlace,
                    // then the top closes onto topPlace and the exit button appears. The callbacks
                    // read currentState when they run, so it must not change mid-chain.
                    transform.DORotate(tool[currentState].toolPos.transform.rotation.eulerAngles, 0.7f).OnComplete(()=> { top.transform.DOMove(tool[currentState].topPlace.transform.position+new Vector3(-0.01f,0,0), 0.7f).OnComplete(()=> { tool[currentState].toolName.transform.DOMove(tool[currentState].toolInnerPlace.transform.position,0.7f).OnComplete(()=> { top.transform.DOMove(tool[currentState].topPlace.transform.position, 0.7f);
                        exitButton.SetActive(true);
                    }); tool[currentState].toolName.GetComponent<RepostionObject>().enabled = false; }); });
                    tool[currentState].toolName.GetComponent<RepostionObject>().enabled = false;
                    tool[currentState].toolName.GetComponent<Collider>().enabled = false;
                    // isMeasuring turns true at once, before any of the tweens finish.
                    isMeasuring = true;
                }

            }

        }
        public void ResetObjects()
        {

            exitButton.SetActive(false);
            FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOff();
            // Moves to resetPlace in 0.1 seconds, then tweens the top, the rotation and the
            // position back to the saved start pose. The same three tweens run a second time once
            // the first move finishes.
            transform.DOMove(resetPlace.transform.position, 0.1f).OnComplete(() =>
            { 
               top.transform.DOMove(initTopPos, 0.7f);
                transform.DORotate(initRot.eulerAngles, 0.7f);
                transform.DOMove(initPos, 0.7f).OnComplete(()=> { 
                    transform.DORotate(initRot.eulerAngles, 0.7f); top.transform.DOMove(initTopPos,0.7f);
                        transform.DOMove(initPos, 0.7f).OnComplete(() =>
                        {
                        // The tool and the vernier are re-enabled only after the final move, so
                        // nothing becomes usable while the tweens run.
                        tool[currentState].toolName.GetComponent<RepostionObject>().enabled = true;
                        tool[currentState].toolName.GetComponent<Collider>().enabled = true;
                        GetComponent<DragGameObject>().blockDrag = false;
                        GetComponent<RepostionObject>().enabled = true;
                        GetComponent<BoxCollider>().enabled = true;
                        blockCollider.enabled = false;
                        isMeasuring = false;
                        // isActiveAnswer opens the answer fields only on the first return from
                        // each tool, while endEvent below fires on every return.
                        if (!tool[currentState].isActiveAnswer)
                        {
                            tool[currentState].isActiveAnswer = true;
                            foreach(GameObject g in tool[currentState].toolField)
                            {
                                g.SetActive(true);
                            }
                            foreach(TMPro.TMP_Dropdown d in tool[currentState].activeDropDown)
                            {
                                d.interactable = true;
                            }
                            foreach (TMPro.TMP_Dropdown d in tool[currentState].activeDropDown)
                            {
                                d.interactable = true;
                            }
                            foreach(TMPro.TMP_Dropdown d in tool[currentState].inActiveDropDown)
                            {
                                d.interactable = false;
                            }
                        }

                        tool[currentState].endEvent.Invoke();

                        });
                    }); });


        }

    }
}
