/*
 * Handles the wax spoon and the thumbtacks on the heated rod: filled wax poured onto the candle
 * reveals the melted wax, and Thumbs removes one tack per call.
 */
using Template;
using UnityEngine;

namespace Thermal_conductivity
{
    public class ThumbEvent : MonoBehaviour
    {
        public GameObject[] thumbs;
        public string candle;
        public GameObject meltedCandle;
        public Collider emptyCollider;
        int index;
        private void OnTriggerEnter(Collider other)
        {
            // Reacts only when a SimpleSpoon on this object is filled and the contact is the named
            // candle.
            if (other.gameObject.name == candle && GetComponent<SimpleSpoon>().isFill)
            {
                meltedCandle.SetActive(true);
                emptyCollider.enabled = true;
            }
        }
        public void Thumbs()
        {
            // Hides the tacks in array order and ignores calls after the last tack.
            if (index >= thumbs.Length)
                return;
            thumbs[index].SetActive(false);
            index++;
        }
    }
}
