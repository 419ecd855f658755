/*
 * Pressing the mouse on this object blocks dragging of the linked d and enables d's own collider.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class Cyl  : MonoBehaviour
    {
        [SerializeField]
        DragGameObject d;
        private void OnMouseDown()
        {
            d.blockDrag = true;
            d.GetComponent<Collider>().enabled = true;
        }
    }
}
