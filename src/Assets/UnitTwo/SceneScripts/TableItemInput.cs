/*
 * Flag that TableReference.TextValue(int) sets and TextValue() counts to detect completion.
 */
using UnityEngine;

namespace Replacment
{
    public class TableItemInput : MonoBehaviour
    {
        public bool stepCompleted;
    }
}
