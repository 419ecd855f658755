/*
 * Holds inspector-set angle values and references to theta labels and a pins object; it has no
 * methods of its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Refraction
{
    public class AnglePaper : MonoBehaviour
    {
        public float angleValue;
        public float correctRefractionAngle;
        public GameObject thetaText;
        public GameObject thetaText2;
        public GameObject pinsReferaction;

    }
}
