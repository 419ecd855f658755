/*
 * Marks a holder's snap point, which FixObject reads to place objects.
 */
using UnityEngine;

namespace Template
{
    public class FixPostion : MonoBehaviour
    {
        public Transform point;
        public string fixName;
    }
}
