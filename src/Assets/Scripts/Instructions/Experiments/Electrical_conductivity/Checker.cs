/*
 * Holds the attachment flags for one piece of the conductivity setup. ExperimentManager counts and
 * clears GraviteFixed, ClipsFixed, HolderFixed and SeconedClipsFixed, and SpoonEvent checks
 * FilterPaperComplete on its own object before it mixes.
 */
using UnityEngine;

namespace Electrical_conductivity
{
    public class Checker : MonoBehaviour
    {
        public bool graviteFixed;
        public bool clipsFixed;
        public bool seconedClipsFixed;
        public bool holderFixed;
        /// <summary>
        /// Unlike the other flags this one is private, so other classes can change it only through
        /// FilterPaperComplete.
        /// </summary>
        bool filterPaperComplete;

        public bool GraviteFixed
        {
            set
            {
                graviteFixed = value;
            }
            get
            {
                return graviteFixed;
            }
        }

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

        public bool HolderFixed
        {
            set
            {
                holderFixed = value;
            }
            get
            {
                return holderFixed;
            }
        }

        public bool SeconedClipsFixed
        {
            set
            {
                seconedClipsFixed = value;
            }
            get
            {
                return seconedClipsFixed;
            }
        }

        public bool FilterPaperComplete
        {
            get
            {
                return filterPaperComplete;
            }

            set
            {
                filterPaperComplete = value;
            }
        }
    }
}
