/*
 * Holds per-cup progress for the planting steps: the bean count and limit used by BeanCollider,
 * and the dirt and water flags that CupManager counts. A LiquidBeaker touching the cup is sent to
 * beakerTransformRef and starts pouring, and AddDirts starts the dirt blend-shape animation.
 */
using TMPro;
using UnityEngine;

namespace Competitive
{
    public class Cup : MonoBehaviour
    {
        public Transform beansHolder;
        [SerializeField]
        private string shoveName;

        [SerializeField]
        private IncrmentBlend incrmentBlend;

        [SerializeField]
        private Transform beakerTransformRef;

        public Transform shovelTransformHolder;
        public bool addedDirt;
        public bool addedWater;
        public int limitOfBeans = 3;
        public int numberOfBeans = 0;
        public int stepIndex;
        public GameObject counter;
        public TextMeshProUGUI text;
        private void OnTriggerEnter(Collider other)
        {
            Liquid.LiquidBeaker liquidBeaker = other.GetComponent<Liquid.LiquidBeaker>();
            if (liquidBeaker != null)
            {
                liquidBeaker.transformReference = beakerTransformRef;
                // Each cup the beaker enters lowers its lowLimitValue by another 0.3, so two cups
                // lower it by 0.6 in total.
                liquidBeaker.fillEmpty.lowLimitValue -= 0.3f;
                liquidBeaker.StartEffect();
                addedWater = true;
                // Disabling the BoxCollider means each cup accepts water only once.
                this.GetComponent<BoxCollider>().enabled = false;
            }
        }
        public void AddDirts()
        {
            addedDirt = true;
            incrmentBlend.startIncrmenet = true;

        }
    }
}
