/*
 * Holds a per-bag added flag; ExperimentManager.AllInCloset reads it and
 * ChangeThrowDays.ResetTools clears it.
 */
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class BagIndex : MonoBehaviour
    {
        public bool isAdded;
        public void CheckBoolleen()
        {
            isAdded = true;
        }
    }
}
