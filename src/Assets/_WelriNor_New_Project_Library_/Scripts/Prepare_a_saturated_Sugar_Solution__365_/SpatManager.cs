/*
 * Drives a spatula that mixes powder in a beaker. When the spatula enters the trigger of the
 * object named by beaker, it locks its own drag, reposition, height and rotation components, plays
 * the mix animation and starts the CorotinePause built with ChangeBeakerPowder. The animation's
 * callback, Exite, unlocks those components, re-enables the spoon collider and checks the counter.
 * In this class, counter is raised only by IncreaseCounter. At 8 the step is completed and the
 * powder dish is disabled; from then on the powder is no longer shrunk and StopUsing shows the
 * robot2 message.
 */
using UnityEngine;
using Template;

namespace Prepare_a_saturated_Sugar_Solution
{
    public class SpatManager: MonoBehaviour
    {
        public string beaker;
        public ShrinkObject shrink;
        public GameObject spoon;
        public GameObject powderDish;
        bool stepDone;
        public int counter;

        private CorotinePause corotinePause;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private ObjectHight objectHight;
        private RotateWhenDrag whenDrag;
        private SpatulaMixAnmation spatulaMixAnmation;
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            objectHight = GetComponent<ObjectHight>();
            whenDrag = GetComponent<RotateWhenDrag>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();
            corotinePause = new CorotinePause(2, ChangeBeakerPowder);
            // StartEvents here is paired with OnDestroyEvents in OnDestroy.
            corotinePause.StartEvents();
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        private void OnTriggerEnter(Collider other)
        {
            // Exact, case-sensitive match of the entering collider's GameObject name against the
            // beaker field.
            if (other.name.Equals(beaker))
            {
                dragGame.blockDrag = true;
                repostion.activeRepostion = false;
                objectHight.enabled = false;
                whenDrag.enabled = false;
                spatulaMixAnmation.PlayMixAnimation(Exite);
                spoon.GetComponent<DragGameObject>().blockDrag = false;
                corotinePause.StartCorotinePause();
            }
        }

        public void Exite()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            objectHight.enabled = true;
            whenDrag.enabled = true;
            spoon.GetComponent<BoxCollider>().enabled = true;
            CheckCounter();
            // The first mix completes a step only once, while CheckCounter above can complete
            // another step at 8.
            if(!stepDone)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                stepDone = true;
            }
        }
        public void ChangeBeakerPowder()
        {
            // Shrinking stops after 8 additions: at counter 7 the powder is still shrunk to zero,
            // at counter 8 it is not.
            if(counter < 8)
            {
                shrink.sizeshrink = new Vector3(0, 0, 0);
                shrink.Play();
            }
        }
        public void ChangeBeakerPowderByIncreasing()
        {
            shrink.sizeshrink = new Vector3(1.1f, 1.1f, 1.1f);
            shrink.Play();
        }
        public void CheckCounter()
        {
            // This uses equality, so the completion runs only while counter is exactly 8; counts
            // past 8 skip it.
            if(counter == 8)
            {
                spoon.GetComponent<DragGameObject>().blockDrag = false;
                powderDish.GetComponent<BoxCollider>().enabled = false;
                StepsOrderTemplate.instance.SetStepCompleted();
                MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext",false, 3, MessageSize.Samll);
            }
        }
        public void IncreaseCounter()
        {
            counter++;
        }
        public void StopUsing()
        {
            if(counter >= 8)
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("robot2", false, 2, MessageSize.Samll, ExpiremntType.Instruction);
            }    
        }
    }
}
