/*
 * Carries an integer step index on a GameObject, set in the Inspector.
 */
using UnityEngine;

namespace ThecharacterizationOfCarbohydrates
{
    public class StepData : MonoBehaviour
    {
        public int stepIndex;
    }
}
