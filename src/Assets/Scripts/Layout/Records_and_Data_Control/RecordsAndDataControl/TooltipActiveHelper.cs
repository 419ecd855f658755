/*
 * Groups tooltip objects and float timings in a serializable class the Unity inspector can edit.
 */
using UnityEngine;
namespace ToolTip
{
    [System.Serializable]
    public class DataTools
    {
        public GameObject toolTip;
        public GameObject[] toolTips;
        [Header("Time Language")]
        public float[] timeToPlayNext;
    }
    public class TooltipActiveHelper : MonoBehaviour
    {

    }
}
