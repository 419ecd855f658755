using UnityEngine;

namespace Template
{
    /// <summary>
    /// The xAPI verb ids the experiment's statements use, set in the scene
    /// </summary>
    public class ADLVerbs : MonoBehaviour
    {
        public static ADLVerbs instance;

        public string Pressed = XAPIConstants.pressedVerbKey;
        public string Completed = XAPIConstants.CompletestepVerbKey;

        private void Awake()
        {
            instance = this;
        }
    }
}
