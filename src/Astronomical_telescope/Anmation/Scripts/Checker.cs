/*
 * Stores a clicked flag that ExperimentManager reads through ButtonClicked to tell when every
 * button is on.
 */
using UnityEngine;

namespace Atomic_spectrum
{
    public class Checker : MonoBehaviour
    {
        public bool buttonClicked;
        public bool ButtonClicked
        {
            get { return buttonClicked; }
            set { buttonClicked = value; }
        }
    }
}
