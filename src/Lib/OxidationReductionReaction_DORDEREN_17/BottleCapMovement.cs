/*
 * Moves obj to pos's position on the first mouse press on this object; later presses do nothing
 * because inPlace stays true.
 */
using UnityEngine;
using UnityEngine.Events;

namespace OxidationReductionReaction_DORDEREN_17
{
    public class BottleCapMovement : MonoBehaviour
    {
        [SerializeField] private GameObject obj;
        [SerializeField] private Transform pos;

        private bool inPlace;
        private void OnMouseDown()
        {
            if (!inPlace)
            {
                obj.transform.position = pos.transform.position;
                inPlace = true;
            }
        }
    }
}
