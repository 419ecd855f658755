/*
 * Sends a completed-verb xAPI statement through XAPISender whenever the NaOH beaker receives a
 * mouse press.
 */
using Template;
using UnityEngine;

namespace SingleReplacementReaction
{
    public class AddNaOh : MonoBehaviour
    {
        #region Fields
        [SerializeField] private string objectName;
        [SerializeField] private GameObject[] effects;
        [SerializeField] private GameObject[] firingObjects;
        #endregion

        #region Methods
        private void Update() { }
        void OnTriggerEnter(Collider other) { }
        #endregion

        private void OnMouseDown() {
            // Every press sends a new statement, so repeated pickups are each recorded.
            XAPISender.instance.SendLRSEvent("NaOH beaker picked up" , "http://adlnet.gov/expapi/verbs/completed" , string.Empty);
        }
    }
}
