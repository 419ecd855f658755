/*
 * On the first click, moves obj to the position of pos; inPlace makes later clicks do nothing.
 */
using UnityEngine;

namespace SeparationOfCopper
{
    public class BottelCap : MonoBehaviour
    {
          [SerializeField] GameObject obj;
          [SerializeField] Transform pos;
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
