/*
 * Hides the assigned arrow object when this object's collider is clicked.
 */
using UnityEngine;

namespace Templete
{
    public class InActiveArrow :MonoBehaviour
    {
        public GameObject arrow;
        void OnMouseDown()
        {
            arrow.SetActive(false);
        }
    }
}
