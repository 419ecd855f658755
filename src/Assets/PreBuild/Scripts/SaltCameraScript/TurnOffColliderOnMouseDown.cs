/*
 * Disables the assigned box collider whenever this object is clicked.
 */
using UnityEngine;
namespace Salt
{
    public class TurnOffColliderOnMouseDown : MonoBehaviour
    {
        [SerializeField] BoxCollider collider;

        void OnMouseDown()
        {
            collider.enabled = false;
        }
    }
}
