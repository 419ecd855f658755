/*
 * Holds the flag that lets BeakerStep pour and stops GraduateStep from refilling.
 */
using UnityEngine;

namespace CompareStrengthsAcids
{
    #region C
    public class CompleteFillGraduate : MonoBehaviour
    {
        public bool isGraduateFill;

        public void CompleteFill()
        {
            isGraduateFill = true;
        }
    }
    #endregion
}
