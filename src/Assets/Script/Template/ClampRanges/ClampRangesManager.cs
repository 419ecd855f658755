/*
 * Publishes, through a static instance set in Awake, the pairs of edge transforms whose x
 * positions ClampRanges reads by index as horizontal zone bounds.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace Template
{
    [Serializable]
    public class XRangeValues
    {
        public Transform xRangsMax;
        public Transform xRangsMin;
    }

    public class ClampRangesManager : MonoBehaviour
    {
        public static ClampRangesManager instance;

        public XRangeValues[] XRangeValues;
        void Awake()
        {
            instance = this;
        }

    }
}
