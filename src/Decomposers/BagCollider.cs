/*
 * Turns the bag collider off while saving its previous enabled state, then restores that saved
 * state on the second call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Decomposers
{
    public class BagCollider : MonoBehaviour
    {
        public Collider bag;
        public bool enable;

        public void EnableCollider(){
                enable = bag.enabled;
                bag.enabled = false;
        }

        public void DisableCollider(){
                bag.enabled = enable;
        }
    }

}
