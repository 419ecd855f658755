/*
 * Serializable per-holder settings for FixObjectV1: the trigger name to match, the target and
 * tween speed, the parenting and drag options, and a fired-once flag.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

namespace Template
{
    [Serializable]
    public class FixObjectData
    {
        public string otherName;
        public Space space;
        public Transform fixOtherPos;
        public UnityEvent fixEvent;
        public bool shouldSetChild;
        public bool blockDrag;
        public bool isFixed;
        public float SpeedMove = 2f;
    }
}
