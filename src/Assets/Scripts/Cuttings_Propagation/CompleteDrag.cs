/*
 * Flag that DraggedWaterDone sets; PotsManager reads it per pot to detect when all are watered.
 */
using UnityEngine;

namespace PropagationByCuttings
{
    public class CompleteDrag : MonoBehaviour
    {
        public bool completeDrag;

        public void DraggedWaterDone()
        {
            completeDrag = true;
        }
    }
}
