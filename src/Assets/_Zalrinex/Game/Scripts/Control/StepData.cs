/*
 * Serializable record of a step index and whether that step ends the sequence.
 */
using UnityEngine;
using TMPro;

namespace Template
{
    [System.Serializable]
    public class StepData
    {
        public int stepIndex;
        public bool isEnd;
    }
}
