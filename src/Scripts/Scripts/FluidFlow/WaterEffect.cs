using System.Collections;
using UnityEngine;

namespace FluidFlow
{
    // The water running from the tap: each part of the stream shows and fills in turn.
    public class WaterEffect : MonoBehaviour
    {
        [SerializeField] private WaterLiquid[] waterLiquids;

        public void StartEffect()
        {
            StartCoroutine(Run());
        }

        IEnumerator Run()
        {
            foreach (WaterLiquid water in waterLiquids)
            {
                water.blend.SetActive(true);
                water.fillEmpty.startIncrmenet = true;
                yield return new WaitForSeconds(water.timeToWaitBetweenEachBlend);
            }
        }
    }
}
