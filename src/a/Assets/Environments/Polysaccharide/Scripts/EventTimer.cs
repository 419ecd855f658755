/*
 * Colours the pipes while the shared Timer runs and completes step 7 when it ends. Each TimeData
 * entry ties pipe renderers to an instruction index, and only entries matching the current
 * instruction are updated.
 */
using UnityEngine;
using Template;

namespace Polysaccharide
{
    [System.Serializable]
    public class PipesColoring{
        public MeshRenderer pipesMateril;
        public Color initColor , endColor;
    }

    [System.Serializable]
    public class TimeData{
        public PipesColoring[] pipesColorings;
        public int index;
    }
    public class EventTimer : MonoBehaviour
    {
        public Timer timer;
        public TimeData[] stepData;

        public float t;

        private void Start() {
            timer.endTime.AddListener(OnTimerEnd);
        }

        private void Update() {
            if(!timer.timerIsRunning)
                return;

            foreach (var item in stepData)
            {
                if(item.index == ListInstructionsManager.instance.currentIndex)
                {
                    // t goes from 0 at the start to 1 at zero remaining, for example 0.25 with 45
                    // of 60 left.
                    t = Mathf.InverseLerp(timer.time , 0 , timer.timeRemaining);
                    foreach (var item2 in item.pipesColorings)
                    {
                        // Writes sharedMaterial, so every renderer using that material changes
                        // colour too.
                        item2.pipesMateril.sharedMaterial.color = Color.Lerp(item2.initColor , item2.endColor , t);
                    }
                }
            }
        }

        public void OnTimerEnd(){
            StepsOrderTemplate.instance.SetStepCompleted(7);
        }
    }
}
