/*
 * Checks the pipes and controls the burner timer in the monosaccharide test. AllPipesFixed and
 * AllPipesFixedInHolder count the pipes whose first or second FixObjectV1 slot is fixed. They
 * complete the current step when that count equals the number of pipes. BunsenFiringEvent starts
 * the timer only while the burner fires. The unblock methods free every pipe unless the
 * instructions are completed.
 */
using UnityEngine;
using Template;

namespace Monosaccharides_and_Disaccharides
{
	public class EventFiring : MonoBehaviour
	{
		public GameObject[] pipes;
		public BunsenBurner bunsen;

        public void AllPipesFixed()
		{
			int currentFix = 0;
			for (int i = 0; i < pipes.Length; i++)
			{
				if(pipes[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed){
					currentFix++;
				}

				// The count can reach pipes.Length only on the last pass, and only if every pipe
				// counted.
				if(currentFix == pipes.Length)
				{
					StepsOrderTemplate.instance.SetStepCompleted();
				}
			}
		}

        public void AllPipesFixedInHolder()
		{
			int currentFix = 0;
			for (int i = 0; i < pipes.Length; i++)
			{
				if(pipes[i].GetComponent<FixObjectV1>().fixObjectData[1].isFixed){
					currentFix++;
				}

				if(currentFix == pipes.Length)
				{
					StepsOrderTemplate.instance.SetStepCompleted();
				}
			}
		}

		public void BunsenFiringEvent()
		{
			if(bunsen.isFiring){
				UIReferncePanels.instance.timerPanel.SetActive(true);
				Timer.instance.StartTimer();
			}
		}

        #region UnBlock Pipes 
        public void UnBlockingPipes()
        {
            if (!ListInstructionsManager.instance.Completed)
            {
                foreach (GameObject item in pipes)
                {
                    // This path delegates to BlockDragObjects, while UnBlockPipes sets the drag
                    // and repositioning flags directly.
                    item.GetComponent<BlockDragObjects>().UnBlockDarg();
                }
            }
        }

        public void UnBlockPipes()
        {
            if (!ListInstructionsManager.instance.Completed)
            {
                foreach (GameObject item in pipes)
                {
                    item.GetComponent<DragGameObject>().blockDrag = false;
                    item.GetComponent<RepostionObject>().activeRepostion = true;
                }
            }
        }
        #endregion
    }
}
