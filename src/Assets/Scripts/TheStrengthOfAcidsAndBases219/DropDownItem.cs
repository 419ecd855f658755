/*
 * Unity component that only stores a public completed flag and an integer index.
 */
using UnityEngine;

namespace TheStrengthOfAcidsAndBases219
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed;
        public int index;
    }
}
