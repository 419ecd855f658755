/*
 * Clicking this object assigns its Values and increment to the referenced MoveObject; calling
 * SetValues directly does the same.
 */
using UnityEngine;

namespace MovemnetObjects
{
    public class SetMoveObjectCalmpValues : MonoBehaviour
    {
        public Values values;
        public float incrementValue;
        public MoveObject move;
        void OnMouseDown()
        {
            SetValues();
        }
        public void SetValues()
        {
            move.values = values;
            move.incrementValue = incrementValue;
        }
    }
}
