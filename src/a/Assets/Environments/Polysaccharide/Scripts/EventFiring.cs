/*
 * Checks the pipes and runs the burner in the polysaccharide test. Once every pipe's first fix
 * slot is fixed, AllPipesFixed starts the timer through BunsenFiringEvent, which acts only while
 * the burner fires. When every pipe's second slot is fixed, AllPipesFixedInHolder completes the
 * current step. BunsenOff resets the burner highlight, unclicks the button and switches the gas.
 * The unblock methods free every pipe unless the instructions are completed.
 */
using UnityEngine;
using Template;

namespace Polysaccharide
{
	public class EventFiring : MonoBehaviour
	{
		public GameObject[] pipes;
		public BunsenBurner bunsen;
		public HighlightObject bunsenHighlight;
        public Button3D button3;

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
					BunsenFiringEvent();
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
        #region Bunsen Off
        public void BunsenOff()
        {
            // Resets both highlight indices to 0 before deactivating highlight 0.
            bunsenHighlight.IndexI = 0;
            bunsenHighlight.IndexJ = 0;
            bunsenHighlight.SetObjectInActive(0);
            // The button is unclicked before SwitchGaz runs.
            button3.isClicked = false;
            bunsen.SwitchGaz();
        }
        #endregion 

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
