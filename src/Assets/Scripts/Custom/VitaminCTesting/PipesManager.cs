/*
 * Scene-wide access to pipesDatas; each Awake stores its own component in the static field, so the
 * last one to wake wins.
 */
using UnityEngine;

namespace Template
{ 
    public class PipesManager : MonoBehaviour
    {
        public static PipesManager instance;
        public PipesData[] pipesDatas;

        private void Awake()
        {
            instance = this;
        }
    }
}
