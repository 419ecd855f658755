/*
 * WoodStick completes step 4 once every Checker in woodStick reports ItsDone; BeakerFill raises
 * beakerFill to 94.
 */
using Template;
using UnityEngine;

namespace Vegetative_reproduction
{
public class ToolsManager : MonoBehaviour
{
    public Checker[] woodStick;
    public FillingSolotion beakerFill;
    public void WoodStick()
    {
        int index=0;
        // The count can equal the length only on the last pass, so step 4 completes at most once
        // per call. With three sticks all done, the count reaches 3 on the third pass. An empty
        // array does nothing.
        for (int i = 0; i < woodStick.Length; i++)
        {
            if(woodStick[i].ItsDone)
            {
                index++;
            }
            if(index==woodStick.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(4);
            }
        }
    }
    public void BeakerFill()
    {
        beakerFill.Increase(94);
    }
}
}
