/*
 * Runs timed stages keyed on ListInstructionsManager.currentIndex. Each of three tube sets serves
 * two instructions: pipes serves 6 and 7, pipesStep11 serves 11 and 12, and pipesStep17 serves 18
 * and 19. AllOnHotWater starts the shared Timer once every tube in the current set is fixed at
 * fixObjectData[0]. When the timer ends, OnTimerEnd lets those tubes be dragged again and
 * completes the instruction. AllOnHolder completes the following instruction once all tubes are
 * fixed at fixObjectData[1]. EmptyPippetts and TurnOffBunsen handle the paper and burner steps.
 */
using Template;
using UnityEngine;
namespace ThecharacterizationOfCarbohydrates
{
    public class ExperimentManager : MonoBehaviour
    {
        /// <summary>
        /// Tube set for instructions 6 and 7.
        /// </summary>
        public GameObject[] pipes;
        /// <summary>
        /// Tube set for instructions 11 and 12.
        /// </summary>
        public GameObject[] pipesStep11;
        /// <summary>
        /// Tube set for instructions 18 and 19.
        /// </summary>
        public GameObject[] pipesStep17;
        public Checker[] papers;
        public BunsenBurner bunsenBurner;
        public GameObject steam;
        private void Start()
        {
            // Timer.instance must already exist when this Start runs. The listener then fires on
            // every timer end, whichever script started the timer.
            Timer.instance.endTime.AddListener(OnTimerEnd);
        }
        /// <summary>
        /// Counts the fixed tubes of the current stage and starts the timer only when all of them
        /// are fixed, so it can be called each time a tube is placed.
        /// </summary>
        public void AllOnHotWater()
        {
            
            int index = ListInstructionsManager.instance.currentIndex;
            switch (index)
            {
                case 6:
                   
                    int n = 0;
                    for (int i = 0; i < pipes.Length; i++)
                    {
                        if (pipes[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
                        {
                            n++;
                        }
                        // The check sits inside the loop, but n can equal the length only on the
                        // last iteration, so the timer starts at most once per call; an empty
                        // array never starts it.
                        if (n == pipes.Length)
                        {
                            UIReferncePanels.instance.timerPanel.SetActive(true);
                            Timer.instance.StartTimer();
                        }
                    }
                    break;
                case 11:
                   
                    int count = 0;
                    for (int i = 0; i < pipesStep11.Length; i++)
                    {
                        if (pipesStep11[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
                        {
                            count++;
                        }
                        if (count == pipesStep11.Length)
                        {
                            // Stages 11 and 18 override the timer with time 180 and 300 and
                            // quickTime 1; stage 6 keeps whatever the Timer already has.
                            Timer.instance.quickTime = 1;
                            Timer.instance.time = 180;
                            UIReferncePanels.instance.timerPanel.SetActive(true);
                            Timer.instance.StartTimer();
                        }
                    }
                    break;
                case 18:
                   
                    int num = 0;
                    for (int i = 0; i < pipesStep17.Length; i++)
                    {
                        if (pipesStep17[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
                        {
                            num++;
                        }
                        if (num == pipesStep17.Length)
                        {
                            Timer.instance.quickTime = 1;
                            Timer.instance.time = 300;
                            UIReferncePanels.instance.timerPanel.SetActive(true);
                            Timer.instance.StartTimer();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same counting pattern as AllOnHotWater, but on fixObjectData[1] and for the
        /// instruction after each timed step. Reaching the full count marks the instruction
        /// complete and shows the NotifyCanGoNext message. If an EventsManager exists, it also
        /// re-enables step switching.
        /// </summary>
        public void AllOnHolder()
        {
            int index = ListInstructionsManager.instance.currentIndex;
            switch (index)
            {
                case 7:
                   
                   int n=0;
                    for (int i = 0; i < pipes.Length; i++)
                    {
                        if (pipes[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed)
                        {
                            n++;
                        }
                        if(n== pipes.Length)
                        {
                            ListInstructionsManager.instance.SetComplete();
                            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
                            if (EventsManager.instance) EventsManager.instance.EnableSwitchStepsOrder();

                        }
                    }
                    break;
                case 12:
                 

                    int count = 0;
                    for (int i = 0; i < pipesStep11.Length; i++)
                    {
                        if (pipesStep11[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed)
                        {
                            count++;
                        }
                        if (count == pipesStep11.Length)
                        {
                            ListInstructionsManager.instance.SetComplete();
                            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
                            if (EventsManager.instance) EventsManager.instance.EnableSwitchStepsOrder();

                        }
                    }
                    break;
                case 19:
                    int num = 0;
                    for (int i = 0; i < pipesStep17.Length; i++)
                    {
                        if (pipesStep17[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed)
                        {
                            num++;
                        }
                        if (num == pipesStep17.Length)
                        {
                            ListInstructionsManager.instance.SetComplete();
                            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
                            if (EventsManager.instance) EventsManager.instance.EnableSwitchStepsOrder();

                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Frees the current stage's tubes by unblocking drag and enabling repositioning and
        /// ObjectHight, then completes the instruction.
        /// </summary>
        public void OnTimerEnd()
        {
            int index = ListInstructionsManager.instance.currentIndex;
            switch (index)
            {
                case 6:
                   
                        foreach (var item in pipes)
                        {
                            item.GetComponent<DragGameObject>().blockDrag = false;
                            item.GetComponent<RepostionObject>().activeRepostion = true;
                            item.GetComponent<ObjectHight>().enabled = true;
                        }
                    break;
                case 11: 
                    if(ListInstructionsManager.instance.currentIndex==11)
                    {
                        foreach (var item in pipesStep11)
                        {
                            item.GetComponent<DragGameObject>().blockDrag = false;
                            item.GetComponent<RepostionObject>().activeRepostion = true;
                            item.GetComponent<ObjectHight>().enabled = true;
                        }
                    }
                    break;
                case 18:
                    foreach (var item in pipesStep17)
                    {
                        item.GetComponent<DragGameObject>().blockDrag = false;
                        item.GetComponent<RepostionObject>().activeRepostion = true;
                        item.GetComponent<ObjectHight>().enabled = true;
                    }
                    break;
            }
            // These three calls run for any index, including indices with no case above.
            ListInstructionsManager.instance.SetComplete();
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext");
            if (EventsManager.instance) EventsManager.instance.EnableSwitchStepsOrder();
        }

        /// <summary>
        /// Completes the step once every paper reports IsColoring, then clears all the flags so a
        /// later round counts from zero.
        /// </summary>
        public void EmptyPippetts()
        {
            int n = 0;
            for (int i = 0; i < papers.Length; i++)
            {
                if (papers[i].IsColoring)
                {
                    n++;
                }
                if(n== papers.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted();
                    foreach (var item in papers)
                    {
                        item.IsColoring = false;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on instruction 20: it clears the gas button's isClicked, then calls SwitchGaz
        /// and hides the steam.
        /// </summary>
        public void TurnOffBunsen()
        {
            if(ListInstructionsManager.instance.currentIndex==20)
            {
                bunsenBurner.gazButton.isClicked = false;
                bunsenBurner.SwitchGaz();
                steam.SetActive(false);
            }
        }


    }
}
