/*
 * shouldRotate snaps the object to rotationValues at posEmpty with RepostionObject disabled. One
 * second later it re-enables RepostionObject and restores the rotation captured in Awake, but not
 * the position. SetRotation, run from the Inspector context menu, stores the current rotation as
 * rotationValues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace ElephantsToothpaste
{
    public class Rotate : MonoBehaviour
    {
        [SerializeField]
        public Quaternion rotationValues;
        private Quaternion initRotation;
        public Transform posEmpty;
        void Awake()
        {
            initRotation = transform.rotation;
        }

        public void shouldRotate()
        {
            transform.rotation = rotationValues;
            GetComponent<RepostionObject>().enabled = false;
            GetComponent<Transform>().position = posEmpty.position;
            StartCoroutine(EndRotate());
        }
        IEnumerator EndRotate()
        {
            yield return new WaitForSeconds(1.0f);
            GetComponent<RepostionObject>().enabled = true;
            transform.rotation = initRotation;
        }
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            rotationValues = transform.rotation;
        }
    }
}
