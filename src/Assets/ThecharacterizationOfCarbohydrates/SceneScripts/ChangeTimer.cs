/*
 * While the shared Timer runs, fades pipe materials from an initial to an end colour for whichever
 * TimeData entry matches the current instruction index. Progress is recomputed from the timer's
 * remaining time every frame.
 */
using Template;
using UnityEngine;
namespace ThecharacterizationOfCarbohydrates
{

    [System.Serializable]
    public class PipesColoring
    {
        public SkinnedMeshRenderer pipesMateril;
        public Color initColor;
        public Color endColor;
    }
    [System.Serializable]
    public class TimeData
    {
        public PipesColoring[] pipesColorings;
        public int index;
    }
    public class ChangeTimer : MonoBehaviour
    {
        public Timer timer;

        public TimeData[] stepData;
        public float t;

        private void Update()
        {
            if (timer.timerIsRunning == false)
                return;

            foreach (var item in stepData)
            {
                if (item.index == ListInstructionsManager.instance.currentIndex)
                {
                    // InverseLerp maps remaining time to progress: with time 180 and 45 left, t =
                    // (45-180)/(0-180) = 0.75, so the colours are three quarters of the way to
                    // endColor.
                    t = Mathf.InverseLerp(timer.time, 0, timer.timeRemaining);

                    foreach (var p in item.pipesColorings)
                    {
                        p.pipesMateril.material.color = Color.Lerp(p.initColor, p.endColor, t);
                    }
                }
            }
        }

    }
}
