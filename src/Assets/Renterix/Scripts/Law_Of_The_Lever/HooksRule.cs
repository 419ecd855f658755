/*
 * Serializable group of lever hook settings: hook colliders and amounts for each side, boolean
 * flags, a counter and per-side totals. r1 and r2 start at 1 and are hidden from the Inspector.
 */
using System;
using Template;
using UnityEngine;

namespace LawOfTheLever
{
    [Serializable]
    public class HooksRule
    {
        public BoxCollider[] leftSideHookCollider,rightSideHookCollider;
        public FixObjectV1 fixObject1;
        public SetRotateObject rotateObject;
        public bool leftSideAdded, rightSideAdded;
        public bool hook1, hook2;
        [HideInInspector] public float r1 = 1, r2 = 1;
        public float[] leftSideHookAmount,rightSideHookAount;
        public int counter;
        public float rightAmount,leftAmount;
    }
}
