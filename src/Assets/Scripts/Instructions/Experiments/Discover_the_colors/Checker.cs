/*
 * Holds one flag per clip saying whether it is attached; BatteryEvent and ExperimentManager read
 * it and BatteryEvent clears it on reset.
 */
using UnityEngine;

namespace Discover_the_colors
{
    public class Checker : MonoBehaviour
    {

        public bool clipsFixed;

        public bool ClipsFixed
        {
            set
            {
                clipsFixed = value;
            }
            get
            {
                return clipsFixed;
            }
        }
    }
}
