/*
 * Attaches a single integer index to a GameObject; ZoomManager reads it as a step number.
 */
using Template;
using UnityEngine;

namespace CellDivision
{
    public class SetpData : MonoBehaviour
    {
        public int index;
    }
}
