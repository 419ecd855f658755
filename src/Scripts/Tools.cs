/*
 * Serializable settings for one vernier tool entry: the target pose and transforms, the answer
 * fields and dropdowns to toggle, an end event, a camera index with its pose, and an
 * isActiveAnswer flag.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MeasuringTools
{
    [Serializable]
    public class VernierTool
    {
        public int step;
        public GameObject toolPos;
        public GameObject toolName;
        public Transform toolInnerPlace;
        public Transform topPlace;
        public GameObject[] toolField;
        public TMP_Dropdown[] activeDropDown;
        public TMP_Dropdown[] inActiveDropDown;
        public UnityEvent endEvent;
        public int camera;
        public Transform camPos;
        public bool isActiveAnswer = false;
    }
}
