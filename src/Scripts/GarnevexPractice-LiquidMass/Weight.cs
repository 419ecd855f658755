/*
 * Supplies a weighed value to WeightCalculator: a fixed base weight plus the burette's capacity
 * times the density MaterialMass lists for its type.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace LiquidDensity
{
    public class Weight : MonoBehaviour
    {
        [SerializeField]
        float weight = 10;
        [SerializeField]
        MeasruingUnit unit;

        FillManager fillManager;

        private void Start()
        {
            fillManager = GetComponent<FillManager>();
            
            corotinePause = new CorotinePause(timeToPlay, PalyAfter);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }


        /// <summary>
        /// Example: weight 10, capacity 5 and density 1 give 15. Each call also starts the pause
        /// that invokes weightItem after timeToPlay, a value read once in Start.
        /// </summary>
        public float GetWeight()
        {
            corotinePause.StartCorotinePause();
            return weight + (fillManager.capacity * MaterialMass.instance.materialDensityTable[fillManager.type]);
        }

        public MeasruingUnit GetUnit() => unit;

        public float timeToPlay;
        public UnityEvent weightItem;
        void PalyAfter()
        {
            weightItem.Invoke();
        }

        CorotinePause corotinePause;
    }
}
