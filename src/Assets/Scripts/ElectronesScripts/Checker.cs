/*
 * Holds three completion flags for one group of containers behind plain get/set properties.
 * ExperimentManager counts AllFill and AllMaterilasFill across arrays of checkers to decide when a
 * stage is finished.
 */
using UnityEngine;
namespace Electrones
{
    public class Checker : MonoBehaviour
    {

        public bool allComplete;
        bool allTubesFilled;
        bool allFill;
        bool allMaterilasFill;

        public bool AllFill
        {
            get
            {
                return allFill;
            }
            set
            {
                allFill = value;
            }
        }
        public bool AllMaterilasFill
        {
            get
            {
                return allMaterilasFill;
            }
            set
            {
                allMaterilasFill = value;
            }
        }

        public bool AllTubesFilled
        {
            get
            {
                return allTubesFilled;
            }
            set
            {
                allTubesFilled = value;
            }
        }
    }
}
