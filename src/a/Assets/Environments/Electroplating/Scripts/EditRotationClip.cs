/*
 * Adjusts the clip's rotation for the drag helper. EditRoatate snaps both the object and the drag
 * reference rotation to newRotate. OnFixRotate sets that reference to onFixRotate, completes the
 * current instruction and prompts the user to go on.
 */
using UnityEngine;
using Template;

namespace Electroplating{
    public class EditRotationClip : MonoBehaviour
    {
        public Quaternion newRotate , onFixRotate;
        public GameObject arrow;
        RotateWhenDrag whenDrag;

        private void Start() {
            whenDrag = GetComponent<RotateWhenDrag>();
        }
        public void ActiveArrow(){
            // The arrow is shown only while instruction 11 is current.
            if(ListInstructionsManager.instance.currentIndex == 11)
            {
                arrow.SetActive(true);
            }
        }

        public void EditRoatate(){
            whenDrag.InitRotation =  newRotate;
            transform.rotation = newRotate;
        }

        public void OnFixRotate(){
            whenDrag.InitRotation = onFixRotate;
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext" , false , 4);
        }
    }
}
