using UnityEngine;

namespace ChemicalEquation
{
    public class ResetBalaneChecker : MonoBehaviour
    {
        // in this step we want two beakers
        public bool haveBeaker;
        /// <summary>
        /// haveBeaker is only ever set to true. ScaleManager.HaveBeakers counts these flags.
        /// </summary>
        public void EnableNow()
        {
            haveBeaker = true;
        }
    }
}
