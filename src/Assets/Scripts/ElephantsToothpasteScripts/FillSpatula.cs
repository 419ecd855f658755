/*
 * When an object named objectName enters the trigger, swaps inActiveDrip for drip, fires afterFill
 * and sends an xAPI completed event. This happens again on every such entry.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace ElephantsToothpaste
{
    // Spatula filled With potassium Iodide
    public class FillSpatula : MonoBehaviour
    {
        [SerializeField] string objectName;
        [SerializeField] GameObject drip;
        [SerializeField] GameObject inActiveDrip;
        public UnityEvent afterFill;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName)
            {
                
                drip.SetActive(true);
                inActiveDrip.SetActive(false);
                afterFill.Invoke();
                XAPISender.instance.SendLRSEvent("Spoon filled with potassium iodide", "http://adlnet.gov/expapi/verbs/completed", string.Empty);
            }
            
        }

      
    }
}
