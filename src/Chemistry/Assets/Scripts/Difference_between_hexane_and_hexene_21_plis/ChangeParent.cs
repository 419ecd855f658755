/*
 * Moves this object under tubeParent. SetParent with one argument keeps the object's world
 * position.
 */
using UnityEngine;

namespace Difference_between_hexane_and_hexene_21_plis
{
    public class ChangeParent : MonoBehaviour
    {
        public Transform tubeParent;

        public void SetParent()
        {
            transform.SetParent(tubeParent.transform);
        }
    }
}
