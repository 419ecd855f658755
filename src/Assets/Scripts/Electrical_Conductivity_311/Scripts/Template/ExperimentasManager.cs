/*
 * Tracks assembly of a conductivity setup through arrays of ToolsChecker flags. FixedHolders,
 * FixedCarbon and ClipsFixed count checkers whose flag is set and, once all are set, request step
 * completion from StepsOrderTemplate. FixedHolders and FixedCarbon then always re-enable step
 * switching, while ClipsFixed does so only at step 5. LightBulb plays effects, shows the bulb,
 * messages the user and marks the instructions complete once every clipsChecker has a clip.
 * ResetAllTools, which runs only once, and ResetFinelStepTools both unblock the tools and clear
 * every flag; the latter also turns the bulb and effects off.
 */
using UnityEngine;
using DG.Tweening;

namespace Electrical_conductivity_312
{
    public class ExperimentasManager : MonoBehaviour
    {
        public ToolsChecker[] holderFixed;
        public ToolsChecker[] carbonFixed;
        public ToolsChecker[] clipsFixed;

        public ToolsChecker[] clipsChecker;
        public GameObject[] expTools;
        public ParticleSystem[] effects;
        public GameObject bulb;

        /// <summary>
        /// Makes ResetAllTools run only once for the life of this component.
        /// </summary>
        bool resetOneeShot;

        public void FixedHolders()
        {
            int countDone = 0;
            for (int i = 0; i < holderFixed.Length; i++)
            {
                if (holderFixed[i].HaveHolder)
                {
                    countDone++;
                    // Logs the running count for each placed holder.
                    print(countDone);
                }
            }
            // An empty array counts 0 of 0 and completes immediately.
            if (countDone == holderFixed.Length)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder();
                }
                print("I'm done");
            }
        }
        public void FixedCarbon()
        {
            int countDone = 0;
            for (int i = 0; i < carbonFixed.Length; i++)
            {
                if (carbonFixed[i].HaveCarbon)
                {
                    countDone++;
                    print(countDone);
                }
            }
            if (countDone == carbonFixed.Length)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder();
                }
                print("I'm done");
            }
        }
        public void ClipsFixed()
        {
            int countDone = 0;
            for (int i = 0; i < clipsFixed.Length; i++)
            {
                if (clipsFixed[i].HaveClip)
                {
                    countDone++;
                    print(countDone);
                }
            }
            if (countDone == clipsFixed.Length)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted(5);
                // Step switching comes back only when the current instruction index is 5.
                if (Template.ListInstructionsManager.instance.currentIndex == 5)
                {
                    if (Template.EventsManager.instance)
                    {
                        Template.EventsManager.instance.EnableSwitchStepsOrder();
                    }
                   
                }
                print("I'm done");
                // At index 12 the tool at expTools[3] becomes draggable again, so expTools needs
                // at least four entries.
                if (Template.ListInstructionsManager.instance.currentIndex == 12)
                {
                    expTools[3].GetComponent<Template.DragGameObject>().blockDrag = false;
                    Template.MessageRobot.instance.ShowTextMessageWithSize("AlertUseRedCable", false, 4,
                        Template.MessageSize.Samll);
                }
            }
        }

        public void ResetAllTools()
        {
            if (!resetOneeShot)
            {
                for (int i = 0; i < expTools.Length; i++)
                {
                    // Each tool component is optional; a tool without it is skipped.
                    if (expTools[i].GetComponent<Template.RepostionObject>())
                    {
                        expTools[i].GetComponent<Template.RepostionObject>().activeRepostion = true;
                    }
                    if (expTools[i].GetComponent<Template.DragGameObject>())
                    {
                        expTools[i].GetComponent<Template.DragGameObject>().blockDrag = false;
                    }
                    if (expTools[i].GetComponent<Template.RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<Template.RotateWhenDrag>().enabled = true;
                    }

                    if (expTools[i].GetComponent<Template.RotateWhenDrag>())
                    {
                        expTools[i].GetComponent<Template.RotateWhenDrag>().enabled = true;
                    }
                }

                // Clearing the flags makes the next Fixed* calls count from zero.
                foreach (var item in holderFixed)
                {
                    item.HaveHolder = false;
                }
                foreach (var item in clipsFixed)
                {
                    item.HaveClip = false;
                }
                foreach (var item in carbonFixed)
                {
                    item.HaveCarbon = false;
                }

                resetOneeShot = true;
            }
        }

        public void LightBulb()
        {

            int countDone = 0;
            for (int i = 0; i < clipsChecker.Length; i++)
            {
                if (clipsChecker[i].HaveClip)
                {
                    countDone++;
                    print(countDone);
                }
            }
            // As with the other counters, an empty clipsChecker lights the bulb at once.
            if (countDone == clipsChecker.Length)
            {
                foreach (var item in effects)
                {
                    item.Play();

                }


                bulb.SetActive(true);
                Template.MessageRobot.instance.ShowTextMessageWithShareDBWithSize(
                       "NotifyCanGoNext", false, 4, Template.MessageSize.Samll);
                Template.ListInstructionsManager.instance.SetComplete();
                if (Template.EventsManager.instance)
                {
                    Template.EventsManager.instance.EnableSwitchStepsOrder();
                }

            }
        }

        /// <summary>
        /// Unlike ResetAllTools, this has no one-shot guard and also switches the bulb and effects
        /// off.
        /// </summary>
        public void ResetFinelStepTools()
        {
            for (int i = 0; i < expTools.Length; i++)
            {
                if (expTools[i].GetComponent<Template.RepostionObject>())
                {
                    expTools[i].GetComponent<Template.RepostionObject>().activeRepostion = true;
                }
                if (expTools[i].GetComponent<Template.DragGameObject>())
                {
                    expTools[i].GetComponent<Template.DragGameObject>().blockDrag = false;
                }
                if (expTools[i].GetComponent<Template.RotateWhenDrag>())
                {
                    expTools[i].GetComponent<Template.RotateWhenDrag>().enabled = true;
                }

                if (expTools[i].GetComponent<Template.RotateWhenDrag>())
                {
                    expTools[i].GetComponent<Template.RotateWhenDrag>().enabled = true;
                }
            }

            foreach (var item in holderFixed)
            {
                item.HaveHolder = false;
            }
            foreach (var item in clipsFixed)
            {
                item.HaveClip = false;
            }
            foreach (var item in carbonFixed)
            {
                item.HaveCarbon = false;
            }
            bulb.SetActive(false);
            foreach (var item in effects)
            {
                item.Stop();

            }
        }
    }
}
