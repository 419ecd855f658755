/*
 * Scene singleton whose StartTimer shows the timer panel, then calls RestTime before starting the
 * shared Timer.
 */
using UnityEngine;
using Template;

namespace Monosaccharides_and_Disaccharides
{
	public class ExperimentManager : MonoBehaviour
	{

        public static ExperimentManager instance;
        private void Awake()
        {
            instance = this;
        }

        public void StartTimer()
        {
            UIReferncePanels.instance.timerPanel.SetActive(true);
            Timer.instance.RestTime();
            Timer.instance.StartTimer();
        }
    }
}
