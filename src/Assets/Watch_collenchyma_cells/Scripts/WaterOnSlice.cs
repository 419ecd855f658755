/*
 * Grows the water object to dripScale over timeToScale seconds the first time DragWaterOn is
 * called. Later calls do nothing because isFill stays set.
 */
using UnityEngine;
namespace Watch_collenchyma_cells
{
    using DG.Tweening;
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField]
        private GameObject waterScale;
        public Vector3 dripScale;
        public float  timeToScale = 2;
        /// <summary>
        /// Never cleared here, so the water scales only once for the life of this component.
        /// </summary>
        private bool isFill = false;
        public void DragWaterOn()
        {
            if (!isFill)
            {
                waterScale.transform.DOScale(dripScale, timeToScale);
                isFill = true;
            }


        }
    }
}
