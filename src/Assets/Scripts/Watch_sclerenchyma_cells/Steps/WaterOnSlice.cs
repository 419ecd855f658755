/*
 * Fills the slice with water once: the first DragWaterOn call scales waterScale to a fixed size
 * over two seconds, and later calls do nothing.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace Watch_sclerenchyma_cells
{
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField]
        GameObject waterScale;

        bool isFill;

        /// <summary>
        /// Drag event being fill with water
        /// </summary>
        public void DragWaterOn()
        {
            if (!isFill)
            {
                waterScale.transform.DOScale(new Vector3(0.21f, 0.15f, 0.27f), 2f);
                isFill = true;
            }
        }
    }
}
