/*
 * Snaps the object to a stored rotation and to the posEmpty position with repositioning off. After
 * two seconds, it restores the rotation captured in Awake and turns repositioning back on. The
 * stored rotation is set in the editor through the context menu.
 */
using System.Collections;  
using System.Collections.Generic;  
using Template;
using UnityEngine;  
using UnityEngine.EventSystems;

namespace OxidationReductionReaction_DORDEREN_17
{  
    public class DrySpoon : MonoBehaviour  
    {
        [SerializeField] public Quaternion rotationValues;

        Quaternion initRotation;

        public Transform posEmpty;
        void Awake()
        {
            initRotation = transform.rotation;
            
        }
        
        public void shouldRotate()
        {
            transform.rotation = rotationValues;
            GetComponent<RepostionObject>().enabled = false;
            // EndRotate restores only rotation and repositioning, not this position.
            GetComponent<Transform>().position = posEmpty.position;
            
            StartCoroutine(EndRotate());

        }

        IEnumerator EndRotate()
        {
            
            yield return new WaitForSeconds(2f);
            GetComponent<RepostionObject>().enabled = true;
            transform.rotation = initRotation;
        }
        [ContextMenu("Set Roatation")]
        public void SetRotation()
        {
            // Copies the object's current rotation as the stored emptying rotation.
            rotationValues = transform.rotation;
        }

    }  
}
