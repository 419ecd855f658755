/*
 * After StartIncrment, counts the shown pressure up from its last value at incremntValue per
 * second, as a whole number followed by " pa". It clamps at upperLimit and stops there.
 */
using TMPro;
using UnityEngine;

namespace FluidFlow
{
    public class Menometer : MonoBehaviour
    {
        [SerializeField]
        private float incremntValue = 100f;
        [SerializeField]
        private TextMeshProUGUI textMeshPro;
        [SerializeField]
        private float lowerLimit;
        [SerializeField]
        private float upperLimit;
        private bool startIncrement;
        /// <summary>
        /// Not reset between runs, so starting again continues from the previous value.
        /// </summary>
        float value;

        // Start is called before the first frame update
        void Start()
        {

        }
       

        public void StartIncrment()
        {
            startIncrement = true;
        }

        public void SetUppderLimit(float v)
        {
            upperLimit = v;
        }

        // Update is called once per frame
        void Update()
        {
            if (startIncrement)
            {
              
                    // For example, at 100 per second with a limit of 250, the value reaches the
                    // limit in 2.5 seconds.
                    value += incremntValue * Time.deltaTime;
                    textMeshPro.text = value.ToString("0") + " pa";
                    // With the default limit of 0, the first frame clamps the value to 0 and
                    // stops.
                    if (value >= upperLimit)
                    {
                        value = upperLimit;
                        textMeshPro.text = value.ToString("0") + " pa";
                        startIncrement = false;
                    }


                
            }
        }
    }

}
