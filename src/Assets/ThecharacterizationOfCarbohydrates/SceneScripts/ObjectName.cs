/*
 * Holds an identifying string that Pipe compares with its nameToCompare.
 */
using UnityEngine;

namespace Replacment
{
    public class ObjectName : MonoBehaviour
    {
        public string Name;
    }
}
