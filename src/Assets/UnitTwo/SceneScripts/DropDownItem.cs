/*
 * Per-dropdown data: a completed flag, the answer row index, and a column key where 'a' selects
 * column a and any other value selects b.
 */
using UnityEngine;

namespace Replacment
{
    public class DropDownItem : MonoBehaviour
    {
        public bool completed = false;

       public int index = 0;

        public char columKey = 'a';
    }
}
