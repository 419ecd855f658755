/*
 * Shows a thermometer reading that eases toward the CurrentTemp of the tagged object it is inside,
 * or back toward room temperature after it leaves.
 */
using TMPro;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class ThermoText : MonoBehaviour
    {
        [SerializeField]
        private string reffTag;

        [SerializeField]
        private TMP_Text tempText;
        [SerializeField]
        float tempReadSpeed;




        private CurrentTemp currentTemp, currentTempRoom = new CurrentTemp();
        private float currentDisplayedTemp = 25f, deltaTemp;
        private void Awake()
        {
            currentTempRoom.currentTemp = RoomTemp.getRoomTemp();
            currentTemp = currentTempRoom;
            tempText.text = ((int)currentTemp.currentTemp).ToString();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(reffTag))
                currentTemp = other.GetComponent<CurrentTemp>();
        }

        private void OnTriggerExit(Collider other)
        {
            if (!other.CompareTag(reffTag))
                return;
                // The text jumps to the room value, but currentDisplayedTemp keeps its old value,
                // so on the next frame Update eases back from there.
                currentTemp = currentTempRoom;
                tempText.text = ((int)currentTemp.currentTemp).ToString();
        }

        private void Update()
        {
            deltaTemp = currentDisplayedTemp - currentTemp.currentTemp;
            // Rounding to 0.1 stops updates once the gap is below about 0.05.
            deltaTemp = Mathf.Round(deltaTemp * 10f) * 0.1f;

            if (deltaTemp != 0)
            {
                // Closes a share of the gap each frame; for example, at speed 1 and 50 fps, with
                // 25 shown and a 55 target, the display shows 25.6 next.
                currentDisplayedTemp -= tempReadSpeed * Time.deltaTime * deltaTemp;
                tempText.text = (Mathf.Round(currentDisplayedTemp * 10f) * 0.1f).ToString();
            }
        }
    }
}
