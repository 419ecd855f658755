/*
 * Holds two flags, IsComplete and FixBeet, that ExperimentManager counts to decide when the tube
 * and beet steps are done.
 */
using UnityEngine;

namespace Study_the_effect;

public class CheckTube : MonoBehaviour
{
    private bool isComplete;

    private bool fixBeet;

    public bool IsComplete
    {
        get
        {
            return isComplete;
        }
        set
        {
            isComplete = value;
        }
    }

    public bool FixBeet
    {
        get
        {
            return fixBeet;
        }
        set
        {
            fixBeet = value;
        }
    }
}
