/*
 * Holds the expected option index for one dropdown and whether it has been answered correctly.
 */
using UnityEngine;
using TMPro;

namespace ElementAndCompound394
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
