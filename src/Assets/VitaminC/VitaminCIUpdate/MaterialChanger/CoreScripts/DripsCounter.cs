using UnityEngine;
using TMPro;


namespace VitaminCTesting1
{
    public class DripsCounter : MonoBehaviour
    {
        public TextMeshPro textMesh; // Reference to the TextMeshPro component for displaying the counter
        public int totalDrips;

        private int count = 0; // Current count of drips
        private bool showPluse;

        public bool ShowPluse
        {
            get
            {
                return showPluse;
            }
            set
            {

                showPluse = value;
            }
        }

        // Method to increment the counter when a drip is dropped
        public void IncrementCounter()
        {
            // Increase count
            if (count < totalDrips)
            {
                // The count stops at totalDrips, and further calls leave the number unchanged.
                count++;
                textMesh.text = count.ToString();
            }
            // While ShowPluse is set, every call appends '+', even past totalDrips.
            if (showPluse)
            {
                textMesh.text = count.ToString() + "+";
            }
        }

    }
}
