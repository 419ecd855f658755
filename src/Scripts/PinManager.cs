/*
 * Component with an empty OnMouseUp handler, so releasing the mouse on its collider has no effect.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace CellDivision
{
    public class PinManager : MonoBehaviour
    {
        private void OnMouseUp()
        {

        }

    }
}
