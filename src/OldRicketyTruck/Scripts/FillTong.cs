/*
 * Steps through tongObjects. Fill hides the current object and passes increaseVal to Decrease,
 * while CloseTong passes decreseVal to Increase and moves on to the next object.
 */
using UnityEngine;
using Template;

namespace OldRicketyTruck
{
    public class FillTong : MonoBehaviour
    {
        public GameObject tong;
        public GameObject[] tongObjects;
        public FillingSolotion tongBlend;
        int index = 0;
        public float increaseVal;
        public float decreseVal;

        public void Fill()
        {
            // Past the last object Fill does nothing, though CloseTong still runs.
            if (index >= tongObjects.Length)
            {
                return;
            }
            tongObjects[index].SetActive(false);
            tongBlend.Decrease(increaseVal);
        }

        public void CloseTong()
        {
            tongBlend.Increase(decreseVal);
            index++;
        }
    }
}
