/*
 * Lets the tongs pick up a beaker when their trigger touches an object named otherName, provided
 * none is held and the job is not done. The picked beaker is the touched object's parent. Its
 * start position is saved and its repositioning turned off, and it is snapped to and parented
 * under beakerPoint. The interaction control's left and right points switch to the new ones and an
 * arrow appears. ReturnBeaker reverses this while the job is not done. Setting DoneBeaker to true
 * hides the arrow and blocks both pickup and return.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace saponificationreaction
{
    public class EventTong : MonoBehaviour
    {
        [SerializeField] private string otherName;
        [SerializeField] private Transform beakerPoint;
        [SerializeField] private GameObject arrow;

        public Transform newLPoint;
        public Transform newRPoint;

        /// <summary>
        /// The trigger and the other methods read these public fields directly, so the arrow is
        /// hidden only when DoneBeaker is set through the property.
        /// </summary>
        public bool haveBeaker;
        public bool doneBeaker;
        public Transform oldParent;
        
        private GameObject beaker;
        private InterActionControl interActionControl;
        /// <summary>
        /// Original left and right points, captured in Awake so that ReturnBeaker can restore them.
        /// </summary>
        private Transform LPoint;
        private Transform RPoint;

        public bool DoneBeaker
        {
            get => doneBeaker;
            set
            {
                if (value) arrow.SetActive(false);
                doneBeaker = value;
            }
        }

        public bool HaveBeaker
        {
            get => haveBeaker;
            set
            {
                haveBeaker = value;
            }
        }


        private void Awake() {
            interActionControl = GetComponent<InterActionControl>();
            LPoint = interActionControl.lPoint;
            RPoint = interActionControl.RPoint;
        }

        private void OnMouseUp()
        {
            arrow.SetActive(false);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName)  && !haveBeaker && !doneBeaker)
            {
                haveBeaker = true;
                // The trigger sits on a child object; the beaker is taken to be its parent.
                beaker = other.gameObject.transform.parent.gameObject;
                // The current position is saved as the reposition start before repositioning is
                // turned off.
                beaker.GetComponent<RepostionObject>().SetInitPostion(beaker.transform.position);
                beaker.GetComponent<RepostionObject>().enabled = false;
                beaker.GetComponent<RepostionObject>().activeRepostion = false;
                
                beaker.transform.position = beakerPoint.position;
                beaker.transform.parent = beakerPoint;
                interActionControl.lPoint = newLPoint;
                interActionControl.RPoint = newRPoint;

                arrow.SetActive(true);
            }
        }

        public void ReturnBeaker()
        {
            // The beaker check also covers a return before any pickup, or after the beaker has
            // been destroyed.
            if (haveBeaker && !doneBeaker && beaker)
            {
                interActionControl.lPoint =  LPoint;
                interActionControl.RPoint = RPoint;
                // Reparenting keeps the world position, so the beaker stays where the tongs left
                // it.
                beaker.transform.SetParent(oldParent);
                beaker.GetComponent<RepostionObject>().enabled = true;
                beaker.GetComponent<RepostionObject>().activeRepostion = true;
                haveBeaker = false;
            } 
        }
        
        
        public void HoldingBeaker()
        {
            if (haveBeaker && !doneBeaker)
            {
                // While the tongs hold a beaker, their minimum height is raised to 0.97; nothing
                // here lowers it again.
                GetComponent<ObjectHight>().yHightMin = 0.97f;
            } 
        }
       

    }
}
