/*
 * Holds the fixed-or-not flags for one part of the conductivity circuit, which ExperimentManager
 * counts to decide when a step is done and clears on reset.
 */
using Template;
using UnityEngine;

namespace Electrical_conductivity_of_ionic
{
    public class Checker : MonoBehaviour
    {
        /// <summary>
        /// Each property reads and writes the public field it wraps, so Inspector edits and code
        /// calls see the same value.
        /// </summary>
        public bool graviteFixed;
        public bool clipsFixed;
        public bool seconedClipsFixed;
        public bool holderFixed;

        public bool GraviteFixed
        {
            get { return graviteFixed; }
            set { graviteFixed = value; }
        }


        public bool ClipsFixed
        {
            get { return clipsFixed; }
            set { clipsFixed = value; }
        }

        public bool HolderFixed
        {
            get { return holderFixed; }
            set { holderFixed = value; }
        }

        public bool SeconedClipsFixed { get => seconedClipsFixed; set => seconedClipsFixed = value; }
    }
}
