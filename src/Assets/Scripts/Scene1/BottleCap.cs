/*
 * The first click moves obj to pos's position; later clicks do nothing because inPlace stays true.
 */
using UnityEngine;

namespace Template
{
    public class BottleCap : MonoBehaviour
    {
        [SerializeField] GameObject obj;
        [SerializeField] Transform pos;

        bool inPlace;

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
