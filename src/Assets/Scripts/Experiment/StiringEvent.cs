/*
 * Starts the spatula mixing animation the first time this object's trigger meets a collider whose
 * name equals otherName. Before it starts, repositioning, dragging, drag rotation and the height
 * behaviour on the same object are switched off.
 */
using System;
using UnityEngine;
using SolubilityConcept;
using Template;
using TMPro;
using UnityEngine.Events;

namespace ExtractingSaltsFromTheSolutionByDistillation316 {
    public class StiringEvent : MonoBehaviour {
        public string otherName;

        private SpatulaMixAnmation spatulaMixAnmationl;

        private bool isDone;

        void Awake () {
            spatulaMixAnmationl = GetComponent<SpatulaMixAnmation> ();

        }
        void OnTriggerEnter (Collider other) {
            if (other.name.Equals (otherName) && !isDone) {
                // This is set before anything else, so later contacts are ignored, including any
                // made while the animation plays.
                isDone = true;
                GetComponent<RepostionObject> ().activeRepostion = false;
                GetComponent<DragGameObject> ().blockDrag = true;
                GetComponent<RotateWhenDrag> ().enabled = false;
                GetComponent<ObjectHight>().Active = false;
                spatulaMixAnmationl.PlayMixAnimation ();
            }
        }
    }
}
