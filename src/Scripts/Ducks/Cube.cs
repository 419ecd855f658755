/*
 * Per-box flags and a display name that the measuring scripts read and toggle.
 */
using System;
using UnityEngine;

namespace Wood
{
    public class Cube : MonoBehaviour
    {
        public String name;

        public bool isWeighted;

        public bool canWeight;

        public bool canGetDimensions;
    }
}
