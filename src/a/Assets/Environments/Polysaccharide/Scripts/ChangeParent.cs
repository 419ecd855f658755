/*
 * Reparents this object under tubeParent, keeping its world position, when SetParent is called.
 */
using UnityEngine;

namespace Polysaccharide
{
    public class ChangeParent : MonoBehaviour
    {
        public Transform tubeParent;

        public void SetParent() {
            transform.SetParent(tubeParent.transform);
        }
    }
}
