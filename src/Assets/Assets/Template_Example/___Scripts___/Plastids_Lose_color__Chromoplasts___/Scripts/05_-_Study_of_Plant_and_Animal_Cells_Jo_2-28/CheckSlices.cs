/*
 * Carries one public flag, sliceAdded, and has no behaviour of its own.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace StudyOfPlantAnimal_JO_228
{
    public class CheckSlices : MonoBehaviour
    {
        public bool sliceAdded;
    }
}
