/*
 * Three placement flags, for holder, carbon and clip, that ExperimentasManager counts and resets
 * to false.
 */
using UnityEngine;

namespace Electrical_conductivity_312
{
    public class ToolsChecker : MonoBehaviour
    {

        bool haveHolder;
        bool haveCarbon;
        bool haveClip;

        public bool HaveHolder { get => haveHolder; set => haveHolder = value; }
        public bool HaveCarbon { get => haveCarbon; set => haveCarbon = value; }
        public bool HaveClip { get => haveClip; set => haveClip = value; }
    }
}
