/*
 * Expected dropdown option index and whether DropDownField accepted it.
 */
using UnityEngine;

namespace DissolvingConcept313
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
