/*
 * Spreads a water drop on the slide once: the first call scales waterScale to 0.15 over two
 * seconds, and isFill makes later calls do nothing.
 */
using DG.Tweening;
using UnityEngine;
namespace investigating_the_chromosomes
{
    public class WaterOnSlice : MonoBehaviour
    {
        [SerializeField]
        private GameObject waterScale;
        private bool isFill;
        public void DragWaterOn()
        {
            if (!isFill)
            {
                waterScale.transform.DOScale(new Vector3(0.15f, 0.15f, 0.15f), 2f);
                isFill = true;
            }
        }
    }
}
