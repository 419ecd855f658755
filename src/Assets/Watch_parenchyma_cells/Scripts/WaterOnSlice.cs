/*
 * Grows the water object to a fixed scale over 2 seconds the first time DragWaterOn is called.
 * Later calls do nothing because isFill stays set.
 */
using UnityEngine;
namespace Watch_parenchyma_cells
{
    using DG.Tweening;
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField]
        private GameObject waterScale;

        /// <summary>
        /// Never cleared here, so the water scales only once for the life of this component.
        /// </summary>
        private bool isFill = false;
        public void DragWaterOn()
        {
            if (!isFill)
            {
                waterScale.transform.DOScale(new Vector3(0.21f, 0.15f, 0.27f), 2);
                isFill = true;
            }


        }
    }
}
