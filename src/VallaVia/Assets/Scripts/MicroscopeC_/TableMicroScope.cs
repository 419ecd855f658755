/*
 * Holds the table's state: SetFixValue sets slideFixed, and SlideShouldBroken reports whether the
 * moving part has reached the top of its clamp range.
 */
using MovemnetObjects;
using UnityEngine;
namespace MicroScope
{
    public class TableMicroScope : MonoBehaviour
    {
        public bool slideFixed;
        public MoveObject moveObject;
        public GameObject[] Slide;
        public GameObject[] brokenSlide;
        
        public bool SlideShouldBroken()
        {
            // This compares a world y with values.maxY, which MoveObject treats as a local value
            // when its Coordinates are Local.
            if (moveObject.transform.position.y >= moveObject.values.maxY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
