/*
 * Completes step 3 when every CheckTube in tubes reports IsComplete, and step 6 when every entry
 * in beets reports FixBeet. After either, it enables step switching if an EventsManager exists.
 * The count can equal the length only on the last loop pass, so each call completes at most once.
 * An empty array never completes.
 */
using Template;
using UnityEngine;

namespace Study_the_effect;

public class ExperimentManager : MonoBehaviour
{
    public CheckTube[] tubes;

    public CheckTube[] beets;

    public void AllTubesFill()
    {
        int completedCount = 0;
        for (int i = 0; i < tubes.Length; i++)
        {
            if (tubes[i].IsComplete)
            {
                completedCount++;
            }
            if (completedCount == tubes.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(3);
                if ((bool)EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
    }

    public void AllBeetsFixed()
    {
        int fixedCount = 0;
        for (int i = 0; i < beets.Length; i++)
        {
            if (beets[i].FixBeet)
            {
                fixedCount++;
            }
            if (fixedCount == beets.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(6);
                if ((bool)EventsManager.instance)
                {
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }
    }
}
