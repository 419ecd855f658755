/*
 * Shows electroplating progress on the key. EnabledTimer opens the timer panel and starts the
 * timer once. Update then blends the key material from initMaterial to updateMaterial as time
 * passes. When the timer ends, the red clip can be dragged and repositioned again and the
 * instruction completes.
 */
using UnityEngine;
using Template;

namespace Electroplating{
	public class TimerEffect : MonoBehaviour
	{
		public Timer timer;
		public Renderer key;
		public GameObject redClip;
		public Material initMaterial , updateMaterial;

		bool isRunning;
		float t;

        private void Start() {
        	timer.endTime.AddListener(UnEabledTimer);
        }

        private void Update() {
        	if(!timer.timerIsRunning)
        		return;

        	// Elapsed fraction: with time 20 and 5 remaining, t = 1 - 0.25 = 0.75.
        	t = 1f - timer.timeRemaining/timer.time;
        	key.material.Lerp(initMaterial , updateMaterial , t);
        }

        public void EnabledTimer(){

        	// isRunning stays true after the first call, so later calls do nothing.
        	if(!isRunning)
        	{
        		UIReferncePanels.instance.timerPanel.SetActive(true);
        		timer.StartTimer();
        		isRunning = true;
        	}
        }

        public void UnEabledTimer(){
        	redClip.GetComponent<DragGameObject>().blockDrag = false;
        	redClip.GetComponent<RepostionObject>().activeRepostion = true;

    	    ListInstructionsManager.instance.SetComplete();
    	    MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext" , false , 4);
        }
    }
}
