/*
 * ChangeFill sets the pipe's current and full fill amounts to 80 and reads back its currentFill
 * field. After 0.2 seconds, ChangeFillAfter raises the fill to 5 above that read value.
 */
using Template;
using UnityEngine;
namespace CellularRespiration_DORDEREN_22
{
    public class PipeAfter : MonoBehaviour
    {
        public FillingSolotion pipeFill;
        float currentFill;
        public void ChangeFill()
        {
            pipeFill.CurrentFill = 80f;
            pipeFill.FullAmmountFill = 80f;
            currentFill = pipeFill.currentFill;
            // Invoke finds the method by its string name, so renaming ChangeFillAfter silently
            // stops the delayed call.
            Invoke("ChangeFillAfter",0.2f);
        }
        public void ChangeFillAfter()
        {
            currentFill += 5f;
            pipeFill.Increase(currentFill);
        }
    }
}
