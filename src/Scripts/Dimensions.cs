/*
 * Holds a box's length, width and height, set in the Inspector, behind read-only getters that
 * RotateObject reads while the box is measured.
 */
using UnityEngine;

namespace Wood
{
    public class Dimensions : MonoBehaviour
    {
        [SerializeField] private float _length;
        [SerializeField] private float _width;
        [SerializeField] private float _height;
        
        public float GetLength()
        {
            return _length;
        }
        
        public float GetWidth()
        {
            return _width;
        }
        
        public float GetHeight()
        {
            return _height;
        }
    }
}
