/*
 * Runs a single-tool micrometer measurement. When a collider with toolName's name enters the
 * trigger, the micrometer is released from dragging and locked, the camera focuses on cameraIndex,
 * and a chain of 0.7 s DOTween steps seats the micrometer, opens the top and hand, inserts the
 * tool and closes on it before the exit button appears. ResetObjects undoes the pose, reveals the
 * answer fields the first time it runs, and restores dragging once the micrometer is back in its
 * start pose. isMeasuring is true from contact until that final tween completes.
 */
using System;
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace MeasuringTools
{
    public class MicrometerManager : MonoBehaviour
    {
        public int step;
        public int cameraIndex;
        public float handRot;
        /// <summary>
        /// Start pose of the micrometer and its top part, recorded in Start; ResetObjects tweens
        /// back to these.
        /// </summary>
        Vector3 initPos;
        Vector3 initTopPos;
        Quaternion initRot;
        public GameObject toolPos;
        public GameObject toolName;
        public Transform toolInnerPlace;
        public Transform topPlace;
        public GameObject top;
        public GameObject hand;
        public GameObject exitButton;
        public GameObject resetPlace;
        /// <summary>
        /// Enabled for the whole measurement and disabled again when the reset tween completes.
        /// </summary>
        public BoxCollider blockCollider;
        public GameObject[] toolField;
        public TMP_Dropdown[] activeDropDown;
        public TMP_Dropdown[] inActiveDropDown;
        [HideInInspector]
        public bool isMeasuring = false;
        /// <summary>
        /// Makes the answer fields and dropdown states apply only on the first reset.
        /// </summary>
        bool isActiveAnswer = false;
        void Start()
        {
            initPos = transform.position;
            initRot = transform.rotation;
            initTopPos = top.transform.position;
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(toolName.name))
            {
                blockCollider.enabled = true;
                // OnMouseUp is called directly to end the drag in progress before dragging is
                // blocked.
                this.GetComponent<Template.DragGameObject>().OnMouseUp();
                this.GetComponent<Template.DragGameObject>().blockDrag = true;
                this.GetComponent<Template.RepostionObject>().enabled = false;
                toolName.GetComponent<Template.ClampDragObjects>().enabled = false;
                InteractionTools.instance.ActiveAll();
                FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOn(cameraIndex);
                transform.DOMove(toolPos.transform.position, 0.7f);
                transform.DORotate(toolPos.transform.rotation.eulerAngles, 0.7f).OnComplete(() =>
               {
                   // Hand and top open past their final pose first, by handRot + 20 degrees and
                   // 0.01 units along -x; for example handRot 15 gives 35 now and about 15 after
                   // the later local -20.
                   hand.transform.DORotate(new Vector3(handRot + 20, 0, 0), 0.7f);
                   top.transform.DOMove(topPlace.transform.position + new Vector3(-0.01f, 0, 0), 0.7f).OnComplete(() =>
                 {
                     // The tool stops 0.051 units short on z, turns to toolInnerPlace's rotation,
                     // then moves straight in.
                     toolName.transform.DOMove(toolInnerPlace.transform.position + new Vector3(0, 0, -0.051f), 0.7f).OnComplete(() =>
                     {
                         toolName.transform.DORotate(toolInnerPlace.transform.rotation.eulerAngles, 0.7f).OnComplete(() =>
                        {
                            toolName.transform.DOMove(toolInnerPlace.transform.position, 0.7f).OnComplete(() =>
                           {
                               hand.transform.DORotate(new Vector3(-20, 0, 0), 0.7f, RotateMode.LocalAxisAdd);
                               top.transform.DOMove(topPlace.transform.position, 0.7f);
                               exitButton.SetActive(true);
                           });
                        });
                     });
                 });
               });
                toolName.GetComponent<Template.RepostionObject>().enabled = false;
                // Disabled at once so the tool cannot trigger again while the sequence runs;
                // ResetObjects re-enables it.
                toolName.GetComponent<Collider>().enabled = false;
                isMeasuring = true;
            }
        }
        public void ResetObjects()
        {
            FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOff();

            if (!isActiveAnswer)
            {
                isActiveAnswer = true;
                foreach (var item in toolField)
                {
                    item.SetActive(true);
                }
                foreach (var item in activeDropDown)
                {
                    item.interactable = true;
                }
                foreach (var item in inActiveDropDown)
                {
                    item.interactable = false;
                }
            }
            // The tool's collider and repositioning come back at once, before the micrometer's
            // return tweens finish.
            toolName.GetComponent<Template.RepostionObject>().enabled = true;
            toolName.GetComponent<Collider>().enabled = true;
            toolName.transform.rotation = Quaternion.identity;
            // Two-phase return: a 0.1 s jump to resetPlace, then 0.7 s to the start pose; dragging
            // and the block collider are restored only when that last move completes.
            transform.DOMove(resetPlace.transform.position, 0.1f).OnComplete(() =>
               {
                   top.transform.DOMove(initTopPos, 0.7f);
                   transform.DORotate(initRot.eulerAngles, 0.7f);
                   transform.DOMove(initPos, 0.7f).OnComplete(() =>
                      {
                          this.GetComponent<Template.DragGameObject>().blockDrag = false;
                          this.GetComponent<Template.RepostionObject>().enabled = true;
                          hand.transform.rotation = Quaternion.identity;
                          blockCollider.enabled = false;
                          isMeasuring = false;
                      });
               });
            exitButton.SetActive(false);
        }
    }
}
