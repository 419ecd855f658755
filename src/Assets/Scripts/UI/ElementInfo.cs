/*
 * Holds per-object rule entries, each a material name plus completion flag, and an index into
 * them.
 */
using System;
using UnityEngine;

namespace Template
{
    [Serializable]
    public class ElementRulesData
    {
        public string materialMane;
        public bool completed;
    }
    public class ElementInfo : MonoBehaviour
    {
        public ElementRulesData[] rules;

        public int currentIndex;
    }
}
