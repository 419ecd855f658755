/*
 * Holds two flags, both false until set: IsCompleted, read by DragFilterPaper, and IsWaterFill,
 * read by BeakerGoNextStep.
 */
using UnityEngine;

namespace Concentration
{
    public class Checker : MonoBehaviour
    {
        private bool isCompleted;
        public bool IsCompleted { get { return isCompleted; } set { isCompleted = value; } }
        private bool isWaterFill;
        public bool IsWaterFill { get { return isWaterFill; } set { isWaterFill = value; } }
    }
}
