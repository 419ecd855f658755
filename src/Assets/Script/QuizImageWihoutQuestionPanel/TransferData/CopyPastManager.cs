/*
 * Holds the single float shared between Copy and Past buttons: Copy writes it, and Past optionally
 * rounds it and then reads it.
 */
using UnityEngine;

namespace TransferData
{
    public class CopyPastManager : MonoBehaviour
    {
        public static CopyPastManager instance;
        private float currentValue;

        private void Awake()
        {
            // Only the first instance to wake becomes the shared one.
            if (instance == null)
            {
                instance = this;
            }
        }

        public void SetValue(float value)
        {
            currentValue = value;
        }

        public float GetCrurrentValue()
        {
            return currentValue;
        }

        /// <summary>
        /// The value is scaled before rounding, and the stored value itself is replaced. For
        /// example, with 1000, 3.14159 becomes 3142 / 1000 = 3.142.
        /// </summary>
        public void RoundIt(float digits)
        {
            currentValue = Mathf.Round(currentValue * digits) / digits;
        }
    }
}
