/*
 * Trigger zone that snaps the named ball into place and throws it, but only for a rule not yet
 * used and only after the timer has been reset. On success it locks the ball's drag and
 * repositioning and gives it physics. It then disables the height node collider, marks the current
 * rule selected, unlocks that rule's two input fields, completes step 4 and plays a sound. If the
 * timer was not reset, an alert is shown instead.
 */
using UnityEngine;
using Template;
using UnityEngine.UI;

namespace HorzMov_58
{
    public class FixCube : MonoBehaviour
    {

        [SerializeField] string ballName;


        public ToolsManager toolsManager;

        int index;

        private void OnTriggerEnter(Collider other)
        {

            index = toolsManager.i;

            if (!other.name.Equals(ballName))
            {
                return;
            }

            if (!toolsManager.rules[index].isSelected && toolsManager.isResetTimer)
            {
                other.GetComponent<DragGameObject>().blockDrag = true;
                other.GetComponent<ClampDragObjects>().enabled = false;
                other.GetComponent<RepostionObject>().enabled = false;
                other.GetComponent<Rigidbody>().isKinematic = false;
                other.transform.position = this.transform.position;
                other.GetComponent<ThrowBall>().BallThrow();


                toolsManager.hightNode.GetComponent<Collider>().enabled = false;
                toolsManager.rules[index].isSelected = true;

                toolsManager.rules[index].inputField[0].interactable = true;
                toolsManager.rules[index].inputField[1].interactable = true;

                StepsOrderManager.instance.SetStepCompleted(4);

                SoundSceneManager.instance.PlayClip(2);

            }

            if (!toolsManager.isResetTimer)
            {
                MessageRobot.instance.ShowTextMessageWith("AlertResetTimer", false, 4);
            }

        }




    }
}
