/*
 * Serializable holder for an array of transform references, shown inline in the inspector of any
 * component with a field of this type.
 */
using DG.Tweening;
using System;
using UnityEngine;

namespace Refraction {
    [System.Serializable]
    public class RulerMovments {
        public Transform[] transformRefernce;
    }
}
