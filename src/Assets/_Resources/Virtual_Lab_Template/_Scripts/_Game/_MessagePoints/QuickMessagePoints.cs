/*
 * Exposes an inspector-filled array of points through a static instance that Awake assigns.
 */
using UnityEngine;

namespace Template
{
    public class QuickMessagePoints : MonoBehaviour
    {
        public static QuickMessagePoints instance;
        public Transform[] points;

        private void Awake()
        {
            instance = this;
        }
    }
}
