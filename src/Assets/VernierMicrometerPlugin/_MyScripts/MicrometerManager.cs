/*
 * Drives a micrometer that clamps any of several configured tools for measuring. When a collider
 * whose name matches a tool's toolName enters the trigger, that tool's helper camera is placed and
 * switched on in place of the main camera, dragging is locked, and a chain of DOTween tweens seats
 * the micrometer, opens the top and hand, slides the tool in and closes on it before showing the
 * exit button. ResetObjects undoes this for every configured tool, and the ResetCollider coroutine
 * switches each tool's collider back on afterwards. isMeasuring is true from the trigger until the
 * return tween finishes.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace Measure_the_diameter
{
    public class MicrometerManager : MonoBehaviour
    {
        /// <summary>
        /// Start pose of the micrometer and its top part, recorded in Start and tweened back to by
        /// ResetObjects.
        /// </summary>
        Vector3 initPos;
        Vector3 initTopPos;
        Quaternion initRot;

        public GameObject top;
        public GameObject hand;
        public GameObject exitButton;
        [HideInInspector]
        public bool isMeasuring = false;
        public GameObject resetPlace;
        /// <summary>
        /// Per-tool settings; an entry is chosen by comparing its toolName object's name with the
        /// entering collider's name, so if two entries share a name both are processed.
        /// </summary>
        public MicrometerTool[] tool;

        void Start()
        {
            initPos = transform.position;
            initRot = transform.rotation;
            initTopPos = top.transform.position;
        }
        void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < tool.Length; i++)
            {
                // Matching is by GameObject name, not by reference, so any collider on an object
                // with the same name starts the sequence.
                if (other.name.Equals(tool[i].toolName.name))
                {
                    // The for-loop variable i is a single variable shared by every closure below;
                    // by the time a tween callback runs the loop has finished and i equals
                    // tool.Length, so each callback first writes its own copy back into i before
                    // indexing tool.
                    var corrector = i;
                    Template.FPSManager.instance.helperCamera[tool[i].camera].transform.position = tool[i].camPos.position;
                    Template.FPSManager.instance.helperCamera[tool[i].camera].transform.rotation = tool[i].camPos.rotation;

                    Template.FPSManager.instance.helperCamera[tool[i].camera].gameObject.SetActive(true);
                    // The helper camera chosen by tool[i].camera replaces the main camera for the
                    // whole measurement; ResetObjects switches them back.
                    Template.FPSManager.instance.mainCamera.gameObject.SetActive(false);
                    GetComponent<Template.DragGameObject>().blockDrag = true;
                    GetComponent<Template.RepostionObject>().enabled = false;
                    // Move and rotate run together for 0.7 s, and only the rotation's completion
                    // continues the chain.
                    transform.DOMove(tool[i].toolPos.transform.position, 0.7f);
                    transform.DORotate(tool[i].toolPos.transform.rotation.eulerAngles, 0.7f).OnComplete(() =>
                   {
                       i = corrector;

                       // Hand and top are first set 20 degrees and 0.01 units past their measuring
                       // pose before the tool slides in; for example handRot 30 turns the hand to
                       // 50 here, and the later local -20 brings it back to about 30.
                       hand.transform.DORotate(new Vector3(tool[i].handRot + 20, 0, 0), 0.7f);
                       top.transform.DOMove(tool[i].topPlace.transform.position + new Vector3(-0.01f, 0, 0), 0.7f).OnComplete(() =>
                     {
                         i = corrector;

                         // The tool goes to a point 0.051 units short of its inner place on z,
                         // turns to the inner rotation, then moves the last step straight in, each
                         // leg taking 0.7 s.
                         tool[i].toolName.transform.DOMove(tool[i].toolInnerPlace.transform.position + new Vector3(0, 0, -0.051f), 0.7f).OnComplete(() =>
                         {
                             i = corrector;

                             tool[i].toolName.transform.DORotate(tool[i].toolInnerPlace.transform.rotation.eulerAngles, 0.7f).OnComplete(() =>
                            {
                                i = corrector;

                                tool[i].toolName.transform.DOMove(tool[i].toolInnerPlace.transform.position, 0.7f).OnComplete(() =>
                               {
                                   i = corrector;

                                   // Closing step: the hand turns back 20 degrees about its local
                                   // x axis and the top returns to topPlace without the offset,
                                   // after which the exit button appears.
                                   hand.transform.DORotate(new Vector3(-20, 0, 0), 0.7f, RotateMode.LocalAxisAdd);
                                   top.transform.DOMove(tool[i].topPlace.transform.position, 0.7f);
                                   exitButton.SetActive(true);
                               });
                            });
                         });
                         // Runs once the top has opened, locking dragging of the tool while tweens
                         // move it.
                         tool[i].toolName.GetComponent<Template.DragGameObject>().blockDrag = true;
                     });
                   });
                    // These run at once on contact, before any tween finishes; with its collider
                    // disabled, the tool raises no further trigger contacts during the sequence.
                    tool[i].toolName.GetComponent<Collider>().enabled = false;
                    isMeasuring = true;
                }
            }
        }
        /// <summary>
        /// Restores every configured tool, not only the one being measured: cameras are switched
        /// back, answer fields shown, dropdowns in activeDropDown enabled and those in
        /// inActiveDropDown disabled, and tool dragging unlocked.
        /// </summary>
        public void ResetObjects()
        {
            for (int i = 0; i < tool.Length; i++)
            {
                var corrector = i;

                Template.FPSManager.instance.helperCamera[tool[i].camera].gameObject.SetActive(false);
                Template.FPSManager.instance.mainCamera.gameObject.SetActive(true);
                foreach (var item in tool[i].toolField)
                {
                    item.SetActive(true);
                }
                foreach (var item in tool[i].activeDropDown)
                {
                    item.interactable = true;
                }
                foreach (var item in tool[i].inActiveDropDown)
                {
                    item.interactable = false;
                }
                tool[i].toolName.GetComponent<Template.DragGameObject>().blockDrag = false;
                tool[i].toolName.GetComponent<Template.RepostionObject>().enabled = true;
                tool[i].toolName.transform.rotation = Quaternion.identity;
                // For each tool, a new pair of tweens is started on this same transform: a 0.1 s
                // jump to resetPlace, then a 0.7 s return to the pose saved in Start.
                transform.DOMove(resetPlace.transform.position, 0.1f).OnComplete(() =>
                   {
                       i = corrector;

                       top.transform.DOMove(initTopPos, 0.7f);
                       transform.DORotate(initRot.eulerAngles, 0.7f);
                       transform.DOMove(initPos, 0.7f).OnComplete(() =>
                          {
                              // Restoring i lets this callback pick the tool it was scheduled for
                              // when passing its object to ResetCollider.
                              i = corrector;

                              this.GetComponent<Template.DragGameObject>().blockDrag = false;
                              this.GetComponent<Template.RepostionObject>().enabled = true;
                              hand.transform.rotation = Quaternion.identity;
                              isMeasuring = false;
                              StartCoroutine(ResetCollider(tool[i].toolName));

                          });
                   });
                exitButton.SetActive(false);
            }
        }
        /// <summary>
        /// Waits 0.7 s after the micrometer is back in its start pose before the tool's collider
        /// and clamping are switched on again.
        /// </summary>
        IEnumerator ResetCollider(GameObject tool)
        {
            yield return new WaitForSeconds(0.7f);
            tool.GetComponent<Collider>().enabled = true;
            tool.GetComponent<Template.ClampDragObjects>().enabled=true;
        }
        public void ChangeIndex(int index)
        {

        }
    }
}
