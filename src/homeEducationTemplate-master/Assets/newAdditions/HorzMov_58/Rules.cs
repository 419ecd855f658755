/*
 * Serializable inspector data for one preset: height reference, time, speed, angle, input fields,
 * force, mark object and a used flag.
 */
using UnityEngine;
using TMPro;

namespace HorzMov_58
{
    [System.Serializable]
    public class Rules
    {
        public Transform refHight;
        public float times;
        public float speed;
        public float degres;
        public TMP_InputField[] inputField;
        public Vector3 force;

        public bool isSelected;

        public GameObject mark;



    }
}
