/*
 * Declares an empty component and a serializable pair of parent and child transform references.
 */
using UnityEngine;

namespace Template
{
    public class AddComponent : MonoBehaviour
    {

    }

    [System.Serializable]
    public class Elment
    {
        public Transform parent;
        public Transform child;
    }
}
