using UnityEngine;
using DG.Tweening;
using Template;

namespace Electrones 
{
    public class Crucible : MonoBehaviour
    {
        public GameObject[] ca;
        public GameObject bubbles;
        public GameObject bubble;
        public GameObject steam;
        public SkinnedMeshRenderer fillSolution;
        public Color color;
        int index;
		
        /// <summary>
        /// Chooses its reaction to tong events from ListInstructionsManager's current index. At
        /// index 9, emptying the tong tints the solution over 20 seconds, shows the bubbles and
        /// advances index. At index 11, it shows the bubble and steam objects.
        /// </summary>
        public void OnTongFill()
        {
            // Hides the ca object at index. index only grows on an index-9 empty, so repeated
            // fills before that hide the same object.
            ca[index].SetActive(false);
        }
        
        public void OnEmptyTong()
        {            
            if( ListInstructionsManager.instance.currentIndex == 9)
            {
            fillSolution.GetComponent<Renderer>().material.DOColor(color , 20);            
            bubbles.SetActive(true);
            index++;
            XAPISender.instance.SendLRSEvent("Filled tong with calcium", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
            else if( ListInstructionsManager.instance.currentIndex == 11)
            {
                bubble.SetActive(true);
                steam.SetActive(true);
            }
        }
    }
}
