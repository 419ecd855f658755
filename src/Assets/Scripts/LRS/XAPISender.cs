/*
 * Packs a verb label, a verb IRI and a definition into an ElmentsStatment, serializes it with
 * JsonUtility and hands the JSON to Bridge.instance.SendStatmentToJS. The sender registers itself
 * in Awake. In Start it sends an "Experiment opened" statement with the open verb.
 */
using UnityEngine;

namespace Template
{
    /// <summary>
    /// Serializable so that JsonUtility writes the public fields as JSON keys named exactly as
    /// declared.
    /// </summary>
    [System.Serializable]
    public class ElmentsStatment
    {
        public string _actor;
        public string actorName;
        public string _verb;
        public string _verbKey;
        public string _definition;
    }
    public class XAPISender : MonoBehaviour
    {
        public static XAPISender instance;
        public const string completedVerb = XAPIConstants.CompletestepVerbKey;

        private void Awake()
        {
            instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
            SendLRSEvent("Experiment opened", "http://activitystrea.ms/schema/1.0/open", string.Empty);
        }

        /// <summary>
        /// Both actor fields are sent as empty strings. _verbKey defaults to the completed-step key
        /// constant.
        /// </summary>
        public void SendLRSEvent(string _verb, string _verbKey = completedVerb, string _definition = "")
        {
            ElmentsStatment elmentsStatment = new ElmentsStatment()
            {
                _actor = string.Empty,
                actorName = string.Empty,
                _verb = _verb,
                _verbKey = _verbKey,
                _definition = _definition,
            };

            string data = JsonUtility.ToJson(elmentsStatment);
            Bridge.instance.SendStatmentToJS(data);
        }
    }
}
