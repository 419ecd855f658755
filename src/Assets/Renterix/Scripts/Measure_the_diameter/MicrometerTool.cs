/*
 * Serializable settings for one micrometer tool: its step, objects and anchor transforms, hand
 * rotation, fields and dropdowns to toggle, and a camera index and position.
 */
using System;
using TMPro;
using UnityEngine;

namespace Measure_the_diameter
{
    [Serializable]
    public class MicrometerTool
    {
        public int step;
        public GameObject toolPos,toolName;
        public Transform toolInnerPlace,topPlace;
        public float handRot;
        public GameObject[] toolField;
        public TMP_Dropdown[] activeDropDown, inActiveDropDown;
        public int camera;
        public Transform camPos;
    }

 
}
