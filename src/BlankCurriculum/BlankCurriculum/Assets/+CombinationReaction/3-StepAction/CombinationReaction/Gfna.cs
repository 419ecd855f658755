/*
 * Moves an object through two timed phases that share the Timer's endTime event. When FixObject
 * reports it fixed, a message and a button appear and the FixObject is destroyed after two
 * seconds. The first timer end restores the object's original parent and allows dragging. During
 * the ReturnSoul step, touching the object named tabelName parks it on onTablePoint and starts a
 * new countdown. The timer end after that reports the step complete.
 */
using UnityEngine;
using Template;

namespace CombinationReaction
{
    public class Gfna : MonoBehaviour
    {


        [SerializeField]
        private string tabelName;
        [SerializeField]
        private float timeTimer;
        [SerializeField]
        private Transform onTablePoint;
        [SerializeField]
        private GameObject button;

        FixObject fixObject;
        StepDataArray stepDataArray;
        DragGameObject dragGameObject;
        RepostionObject repostionObject;

        Transform oldParent;
        bool isEndFirstTime = false;
        bool isEndSecoundTime = false;
        bool onTable = false;

        void Awake()
        {
            oldParent = transform.parent;
            fixObject = GetComponent<FixObject>();
            stepDataArray = GetComponent<StepDataArray>();
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
        }

        void Start()
        {
            fixObject.objectFixedEvent.AddListener(RobotMessage);

            // Both listeners run on every timer end, and the one-shot flags and onTable decide
            // which of them acts.
            Timer.instance.endTime.AddListener(ChangeForDrag);
            Timer.instance.endTime.AddListener(NextStep);
        }
        void OnTriggerEnter(Collider other)
        {

            if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.ReturnSoul && other.name.Equals(tabelName))
            {
                repostionObject.SetInitPostion(onTablePoint);
                repostionObject.enabled = true;
                dragGameObject.blockDrag = true;
                // Calling OnMouseUp directly ends a drag that is in progress, now that dragging is
                // blocked.
                dragGameObject.OnMouseUp();

                Timer.instance.quickTime = 1;
                Timer.instance.timeRemaining = 0;
                Timer.instance.time = timeTimer;
                Timer.instance.isDone = false;

                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.timerIsRunning = true;

                onTable = true;


                MessageRobot.instance.ShowTextMessageWith("TimerSpeedText", false, 0f);
            }
        }

        void RobotMessage()
        {
            MessageRobot.instance.ShowTextMessageWith("ErrorGazButtonMessage", false, 0f);
            button.SetActive(true);
            // Removing the FixObject after two seconds stops further fixed events.
            Destroy(fixObject, 2);
        }
        void ChangeForDrag()
        {
            if (isEndFirstTime)
                return;


            isEndFirstTime = true;
            transform.SetParent(oldParent);
            dragGameObject.blockDrag = false;
        }

        void NextStep()
        {
            // Timer ends that happen before the object reaches the table leave the step open.
            if (!onTable)
                return;

            if (isEndSecoundTime)
                return;

            isEndSecoundTime = true;
            StepData step = stepDataArray.getStepData();



            StepsOrderManager.instance.SetStepCompleted(step.eventStepType, step.stepIndex);
            stepDataArray.getStepData().isEnd = true;
        }

    }


}
