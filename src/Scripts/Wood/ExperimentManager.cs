/*
 * Holds a scene-wide reference, set by the first instance to wake, and an activeClassName string.
 */
using UnityEngine;

namespace Wood
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;
        public string activeClassName;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
    }
}
