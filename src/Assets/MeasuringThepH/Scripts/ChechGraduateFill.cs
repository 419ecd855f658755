/*
 * Records through isFill that CheckGraduate was called; nothing here resets it.
 */
using UnityEngine;

namespace MeasuringThepH
{
    public class ChechGraduateFill : MonoBehaviour
    {
        public bool isFill;
        public void CheckGraduate()
        {
            isFill = true;
        }
    }
}
