/*
 * Runs a light-circuit lesson step and advances the instruction list as the user tries tools on
 * hooks, hooks cables and tests materials. The tried, tested and added arrays track progress per
 * index. counter counts hooked cables, and counter1 counts distinct tried tools. A step completes
 * either when six tools have been counted or when two cables are hooked during step 5. The lamp
 * glows through emission colour on the mat renderers, and only when two cables are hooked and
 * index 1, 2 or 5 has been tested. ReturnManager resets these public fields directly.
 */
using Template;
using UnityEngine;

namespace Conductor_and_insulator_materials
{
    public class LightManager : MonoBehaviour
    {

        public GameObject[] tools;
        public GameObject[] hook;
        public GameObject arrow;
        /// <summary>
        /// Per-index flags written by IsTried and IsTested. Their lengths come from the Inspector
        /// and must cover every index passed in; ToolsNext expects six.
        /// </summary>
        public bool[] tried;
        public bool[] tested;
        /// <summary>
        /// counter counts CableHook calls, is read by LightOpen and is cleared by ReturnTools or
        /// ReturnManager. counter1 counts distinct tools accepted by ToolsNext.
        /// </summary>
        public int counter;
        public int counter1;
        /// <summary>
        /// Set by CheckIf. Index 0 lets WoodChecker move the wood, and index 1 lets CopperChecker
        /// move the copper.
        /// </summary>
        public bool[] check = new bool[2];
        public bool[] isConnected = new bool[6];
        public bool[] added;
        public GameObject[] mat;
        bool activated;
        public GameObject cablearrow;
        public GameObject lightglass;
        public GameObject copper;
        public GameObject wood;
        [SerializeField]
        public GameObject lightcableblend;
        bool blended;
        public void NextStep(int index)
        {

            // Calls for any step other than the current one are ignored, so stray events cannot
            // complete the wrong step.
            if (ListInstructionsManager.instance.currentIndex == index)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3.0f);

            }
        }
        public void CableBlend()
        {
            if(!blended)
             lightcableblend.GetComponent<FillingSolotion>().Increase(100f);
        }
        public void ArrowActivatorForCable()
        {
            if (!activated)
            {
                cablearrow.SetActive(true);
                activated = true;
            }
        }
        public void ArrowActivator(bool tf)
        {
            arrow.SetActive(tf);
        }
        public void NextStep1(int index)
        {

            if (ListInstructionsManager.instance.currentIndex == index)
            {
                // Unlike NextStep, completion goes through StepsOrderTemplate and no message is
                // shown.
                StepsOrderTemplate.instance.SetStepCompleted();

            }
        }
        public void IsTried(int index)
        {
            // A connection takes three calls. The first IsTried only sets tried, IsTested sets
            // tested, and the next IsTried sets isConnected. The robot message appears only on
            // calls after that.
            if (isConnected[index])
                MessageRobot.instance.ShowTextMessageWithSizeEXPType("RobotMessage", false, 2.0f, MessageSize.Samll, ExpiremntType.Instruction);
            if (tried[index] && tested[index])
            {
                isConnected[index] = true;
            }
            tried[index] = true;

        }
        public void ToolsNext(int index)
        {
            // A tool counts once, and only after it has been tried. After six distinct indexes
            // counter1 reaches 6 and the instruction completes.
            if (tried[index])
            {
                if (!added[index])
                {
                    counter1++;
                    added[index] = true;
                }
            }
            if (counter1 == 6)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3.0f);

            }
        }
        public void IsTested(int index)
        {
            tested[index] = true;
        }
        public void EmmisionStart()
        {
            lightglass.SetActive(true);
            // Multiplying a Color by a float scales every channel, alpha included, so the emission
            // is yellow at 30% strength.
            Color currentColor = Color.yellow;
            float intensity = 0.3f;


            for (int i = 0; i < mat.Length; i++)
            {
                // Renderer.material gives each renderer its own material instance, so the colour
                // change stays on these objects.
                mat[i].GetComponent<Renderer>().material.SetColor("_EmissionColor", currentColor * intensity);
            }
        }

        public void EmmisionEnd()
        {
            lightglass.SetActive(false);
            for (int i = 0; i < mat.Length; i++)
            {
                mat[i].GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);

            }
        }
        public void CableHook()
        {
            counter++;
            // Completion needs exactly two hooks while step 5 is current. A third call leaves
            // counter at 3, and it no longer matches.
            if (counter == 2 && ListInstructionsManager.instance.currentIndex == 5)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 3.0f);

            }
        }


        public void EnableToolCollider()
        {
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].GetComponent<DragGameObject>().blockDrag = false;
            }
        }
        public void LightOpen()
        {
            // For example, counter 2 with tested[2] true starts the glow. With counter 1, or with
            // only tested[0] set, nothing happens.
            if (tested[1] && counter == 2 || tested[2] && counter == 2 || tested[5] && counter == 2)
            {
                EmmisionStart();
            }
        }
        public void ReturnTools()
        {
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].GetComponent<RepostionObject>().activeRepostion = true;
                tools[i].GetComponent<DragGameObject>().blockDrag = false;
                tools[i].GetComponent<ObjectHight>().enabled = true;
                tools[i].GetComponent<BoxCollider>().enabled = true;
                counter = 0;
            }
        }
        public void ReturnHooks()
        {
            for (int i = 0; i < hook.Length; i++)
            {
                hook[i].GetComponent<RepostionObject>().activeRepostion = true;
                hook[i].GetComponent<DragGameObject>().blockDrag = false;
                hook[i].GetComponent<ObjectHight>().enabled = true;
                hook[i].GetComponent<SetRotateObject>().SetRotation(3);
                hook[i].GetComponent<FillingSolotion>().Decrease(0);
                // Clears fix slots 0 to 5 on the first two hooks, so hook needs at least two
                // entries and each FixObjectV1 needs six slots.
                for (int j = 0; j <= 5; j++)
                {
                    hook[0].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                    hook[1].GetComponent<FixObjectV1>().fixObjectData[j].isFixed = false;
                }
                // With tested cleared, LightOpen cannot light the lamp again until materials are
                // tested again.
                for (int j = 0; j < tested.Length; j++)
                {
                    tested[j] = false;
                }


            }
        }
        public void DissableCollider()
        {
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
        public void CopperChecker()
        {
            if (check[1])
            {
                copper.GetComponent<MoveToPoint>().MoveTo(0);
            }
        }
        public void WoodChecker()
        {
            if (check[0])
            {
                wood.GetComponent<MoveToPoint>().MoveTo(0);
            }
        }
        public void CheckIf(int index)
        {
            check[index] = true;
        }
        public void StopIncreasing(int index)
        {
            // The hook is topped up only when it is below full, so a full hook is not filled
            // again.
            if (hook[index].GetComponent<FillingSolotion>().currentFill < 100f)
                hook[index].GetComponent<FillingSolotion>().Increase(100);

        }
    }
}
