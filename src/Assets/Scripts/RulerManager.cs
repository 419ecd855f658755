/*
 * Plays five drawing animations in turn, one each time the collider named name enters this
 * trigger. counter picks which entry of spat runs, and only EndAnim advances it, so a repeated
 * trigger before EndAnim replays the same index. PlayAnim locks this tool and turns off the
 * ruler's collider. EndAnim reverses that, unlocks the ruler, turns off this object's collider,
 * releases the camera and returns the tools. The fifth EndAnim completes the instruction and shows
 * a next-step message.
 */
using Template;
using UnityEngine;

namespace paper_recycle
{
    public class RulerManager : MonoBehaviour
    {
        public int counter;
        public SpatulaMixAnmation[] spat;
        public GameObject[] line;
        public string name;
        public GameObject ruler;
        public GameObject pencil;

        public CameraFucosOnObject cameraFucosOnObject;

        private DragGameObject dragGameObject;
        private RepostionObject repostionObject;
        private ObjectHight objectHight;

        void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(name))
            {
                // The five branches differ only in the index: counter 0 to 4 plays spat[0] to
                // spat[4], and any other value does nothing.
                if (counter == 0)
                {
                    PlayAnim(0);
                    cameraFucosOnObject.FocusOn();
                    // The pencil's collider is turned off so it cannot trigger again while an
                    // animation plays.
                    pencil.GetComponent<BoxCollider>().enabled = false;
                }

                if (counter == 1)
                {
                    PlayAnim(1);
                    cameraFucosOnObject.FocusOn();
                    pencil.GetComponent<BoxCollider>().enabled = false;
                }


                if (counter == 2)
                {
                    PlayAnim(2);
                    cameraFucosOnObject.FocusOn();
                    pencil.GetComponent<BoxCollider>().enabled = false;
                }

                if (counter == 3)
                {
                    PlayAnim(3);
                    cameraFucosOnObject.FocusOn();
                    pencil.GetComponent<BoxCollider>().enabled = false;
                }

                if (counter == 4)
                {
                    PlayAnim(4);
                    cameraFucosOnObject.FocusOn();
                    pencil.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        /// <summary>
        /// spat must have an entry at index, and the ruler needs a BoxCollider.
        /// </summary>
        public void PlayAnim(int index)
        {
            dragGameObject.blockDrag = true;
            repostionObject.activeRepostion = false;
            objectHight.enabled = false;
            spat[index].PlayMixAnimation();

            ruler.GetComponent<BoxCollider>().enabled = false;
        }

        public void EndAnim()
        {
            counter += 1;
            dragGameObject.blockDrag = false;
            repostionObject.activeRepostion = true;
            objectHight.enabled = true;
            // This object's own collider is switched off after each line, so another enter must
            // come from a collider that is enabled again elsewhere.
            GetComponent<BoxCollider>().enabled = false;
            cameraFucosOnObject.FocusOff();
            ruler.GetComponent<DragGameObject>().blockDrag = false;
            ruler.GetComponent<RepostionObject>().activeRepostion = true;
            ruler.GetComponent<BoxCollider>().enabled = true;
            ruler.GetComponent<ObjectHight>().enabled = true;
            EventsManager.instance.RepostionTools();


            // Counting from 0, the fifth call makes counter 5; later calls push it past 5 and do
            // not complete again.
            if (counter == 5)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 2,
                    MessageSize.Samll);
            }
        }
    }
}
