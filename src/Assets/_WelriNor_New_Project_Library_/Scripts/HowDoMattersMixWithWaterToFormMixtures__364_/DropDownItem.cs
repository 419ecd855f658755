/*
 * Marks one dropdown option position as a correct answer and records whether it has been used.
 */
using UnityEngine;

namespace HowDoMattersMixWithWaterToFormMixtures364
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index; 
       public int Index { get => index; set => index = value; }
    }
}
