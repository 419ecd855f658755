/*
 * Handles a ruler used over a sequence of steps, each described by a RulerTool entry. Only the
 * entry at CurrentState is accepted: when a collider with that entry's toolName name enters the
 * trigger, dragging is ended and locked, the camera focuses on the entry's camera index, and the
 * ruler tweens to the entry's pose while the exit button is shown at once. ResetObjects tweens the
 * ruler back, restores dragging and its collider, and applies the entry's answer fields the first
 * time the ruler is reset at that step.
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
    [Serializable]
    public class RulerTool
    {
        public int step;
        public GameObject toolPos;
        public GameObject toolName;
        public Transform toolPlace;
        public GameObject[] toolField;
        public TMP_Dropdown[] activeDropDown;
        public TMP_Dropdown[] inActiveDropDown;
        public int camera;
        /// <summary>
        /// Per-entry flag so each step's answer fields are applied only once.
        /// </summary>
        public bool isActiveAnswer = false;

    }
    public class RulerManager : MonoBehaviour
    {
        Vector3 initPos;
        Quaternion initRot;
        public GameObject exitButton;
        public GameObject resetPlace;
        public RulerTool[] tool;
        public BoxCollider blockCollider;

        int currentState;
        public int CurrentState
        {
            get { return currentState; }
            // The setter ignores the assigned value and adds one, so assigning CurrentState = 5 at
            // state 0 gives 1.
            set { currentState++; }
        }
        void Start()
        {
            initPos = transform.position;
            initRot = transform.rotation;
        }
        void OnTriggerEnter(Collider other)
        {
            // CurrentState must be below tool.Length here, or the indexing throws.
            if (other.name.Equals(tool[CurrentState].toolName.name))
            {
                blockCollider.enabled = true;
                // With this BoxCollider disabled, it raises no further trigger contacts until
                // ResetObjects re-enables it.
                this.GetComponent<BoxCollider>().enabled = false;
                this.GetComponent<Template.DragGameObject>().OnMouseUp();
                this.GetComponent<Template.DragGameObject>().blockDrag = true;
                this.GetComponent<Template.ClampDragObjects>().enabled = false;
                this.GetComponent<Template.RepostionObject>().enabled = false;
                InteractionTools.instance.ActiveAll();
                FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOn(tool[CurrentState].camera);
                // Rotation and movement run together over 0.7 s, with no chained steps.
                transform.DORotate(tool[CurrentState].toolPos.transform.rotation.eulerAngles, 0.7f);
                transform.DOMove(tool[CurrentState].toolPos.transform.position, 0.7f);
                exitButton.SetActive(true);
            }
        }
        public void ResetObjects()
        {
            exitButton.SetActive(false);
            FPSManager.instance.mainCamera.GetComponent<CameraFucosOnObject>().FocusOff();
            // A 0.1 s jump to resetPlace, then 0.7 s back to the start pose; dragging and
            // colliders are restored when that move finishes.
            transform.DOMove(resetPlace.transform.position, 0.1f).OnComplete(() =>
               {
                   transform.DORotate(initRot.eulerAngles, 0.7f);
                   transform.DOMove(initPos, 0.7f).OnComplete(() =>
                      {
                          this.GetComponent<Template.DragGameObject>().blockDrag = false;
                          this.GetComponent<Template.RepostionObject>().enabled = true;
                          this.GetComponent<BoxCollider>().enabled = true;
                          blockCollider.enabled = false;
                      });
               });
            if (!tool[CurrentState].isActiveAnswer)
            {
                tool[CurrentState].isActiveAnswer = true;

                foreach (var item in tool[CurrentState].toolField)
                {
                    item.SetActive(true);
                }
                foreach (var item in tool[CurrentState].activeDropDown)
                {
                    item.interactable = true;
                }
                foreach (var item in tool[CurrentState].inActiveDropDown)
                {
                    item.interactable = false;
                }
            }
        }
    }
}
