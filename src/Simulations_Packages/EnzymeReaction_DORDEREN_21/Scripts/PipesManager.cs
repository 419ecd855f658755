/*
 * Tracks the potato and liver tube sets of the experiment and completes steps once every tube in a
 * set has its spoonful or its liquid. Each All* method counts finished items in an array and calls
 * StepsOrderManager only when the count equals the array length. The liquid checks then clear
 * isComplete so the same tubes can be counted again. When the shared Timer ends on instruction 8
 * or 13 it unlocks the ruler, and on those same instructions it swaps the foam fill speeds. Other
 * scripts reach it through the static instance set in Awake.
 */
using Template;
using UnityEngine;


namespace EnzymeReaction_DORDEREN_21
{
    /// <summary>
    /// Pairs a foam fill with the speed it is switched to when its instruction becomes current.
    /// </summary>
    [System.Serializable]
    public class EffectPipe
    {
        public FillingSolotion foumFill;
        public float updatedSpeed;
    }


    public class PipesManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it holds whichever PipesManager woke last.
        /// </summary>
        public static PipesManager instance;
        [SerializeField]
        public GameObject[] PotatoPipes;
        [SerializeField]
        public EffectPipe[] FoumFillPipes;
        [SerializeField]
        public EffectPipe[] FoumLiverFillPipes;
        [SerializeField]

        public SimpleEmptySpoonItem[] PotatoSpoonPipes;
        [SerializeField]
        public GameObject[] LiverPipes;
        [SerializeField]

        public SimpleEmptySpoonItem[] LiverSpoonPipes;
        [SerializeField]
        public GameObject ruler;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // Start runs after the Awake calls of the scene's starting objects, so this relies on
            // Timer.instance being set by then.
            Timer.instance.endTime.AddListener(EnableRuler);
        }

        /// <summary>
        /// Only instructions 8 and 13 unlock the ruler. A timer ending on any other instruction
        /// leaves it blocked.
        /// </summary>
        public void EnableRuler()
        {
            if (ListInstructionsManager.instance.currentIndex == 8 || ListInstructionsManager.instance.currentIndex == 13)
            {
                ruler.GetComponent<BlockDragObjects>().UnBlockDarg();
            }
        }

        /// <summary>
        /// Looks only at the first empty rule of each spoon item. With 4 items all done, step 3
        /// completes on the fourth iteration. An empty array never completes it.
        /// </summary>
        public void AllPipesHavePotato()
        {
            int temp = 0;
            for (int i = 0; i < PotatoSpoonPipes.Length; i++)
            {
                if (PotatoSpoonPipes[i].emptyRules[0].completed == true)
                {
                    temp++;
                }
                if (temp == PotatoSpoonPipes.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(3);
                }
            }
        }

        /// <summary>
        /// Same check as AllPipesHavePotato but over the liver spoon items, completing step 4.
        /// </summary>
        public void AllPipesHaveLiver()
        {
            int temp = 0;
            for (int i = 0; i < LiverSpoonPipes.Length; i++)
            {
                if (LiverSpoonPipes[i].emptyRules[0].completed == true)
                {
                    temp++;
                }
                if (temp == LiverSpoonPipes.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(4);
                }
            }
        }


        /// <summary>
        /// When all potato tubes report liquid, step 7 completes and every flag is cleared, so the
        /// next call starts counting from zero.
        /// </summary>
        public void AllPotatoPipesHaveliquid()
        {
            int temp = 0;
            for (int i = 0; i < PotatoPipes.Length; i++)
            {
                if (PotatoPipes[i].GetComponent<EmptyGraduateObject>().isComplete)
                {
                    temp++;
                }
                if (temp == PotatoPipes.Length)
                {
                    StepsOrderManager.instance.SetStepCompleted(7);
                    foreach (GameObject item in PotatoPipes)
                    {
                        item.GetComponent<EmptyGraduateObject>().isComplete = false;
                    }
                }
            }
        }


        /// <summary>
        /// Same count as AllPotatoPipesHaveliquid but over LiverPipes, with the same reset of
        /// isComplete afterwards.
        /// </summary>
        public void AllLiverPipesHaveliquid()
        {
            int temp = 0;
            for (int i = 0; i < LiverPipes.Length; i++)
            {
                if (LiverPipes[i].GetComponent<EmptyGraduateObject>().isComplete)
                {
                    temp++;
                }
                if (temp == LiverPipes.Length)
                {
                    // Uses the parameterless SetStepCompleted overload rather than a fixed step
                    // number.
                    StepsOrderManager.instance.SetStepCompleted();
                    foreach (GameObject item in LiverPipes)
                    {
                        item.GetComponent<EmptyGraduateObject>().isComplete = false;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites each foam fill's speed with its stored updatedSpeed, only on instruction 8.
        /// Calling it again changes nothing further.
        /// </summary>
        public void ChangeEffectPotatoSpeed()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                foreach (EffectPipe item in FoumFillPipes)
                {
                    item.foumFill.fillingSpeed = item.updatedSpeed;
                }
            }
        }


        /// <summary>
        /// Liver counterpart of ChangeEffectPotatoSpeed, active only on instruction 13.
        /// </summary>
        public void ChangeEffectLiverSpeed()
        {
            if (ListInstructionsManager.instance.currentIndex == 13)
            {
                foreach (EffectPipe item in FoumLiverFillPipes)
                {
                    item.foumFill.fillingSpeed = item.updatedSpeed;
                }
            }
        }
    }
}
