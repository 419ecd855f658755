using TMPro;
using UnityEngine.Events;
using UnityEngine;
using Template;

namespace Temperature
{
    public class ThermoText : MonoBehaviour
    {
        /// <summary>
        /// these variables represent events that will happen when those objects enter and left a temperature meter
        /// </summary>
        public UnityEvent onStart, onEnd;
        #region serialize private 
        /// <summary>
        /// list of names of the objects that can read their temperature
        /// </summary>
        [SerializeField]
        string[] otherName;
        /// <summary>
        /// this variable represents the text of the current temperature
        /// of the thermometer
        /// </summary>
        [SerializeField]
        TMP_Text tempText;

        /// <summary>
        /// this represents the value of how fast the temperature changes,
        /// or ("moving the pointer/letter to reach its new destination")
        /// </summary>
        [SerializeField]
        float tempReadSpeed;

        /// <summary>
        /// this CurrentTemp variable will have the object that is read from
        /// </summary>
        CurrentTemp currentTemp;

        /// <summary>
        /// this variable that represent an instance of the room temp
        /// </summary>
        CurrentTemp currentTempRoom = new CurrentTemp();

        // this variable used to control the lerp of the numbers
        float deltaTemp,currentDisplayedTemp = 25;

        #endregion

        private void Awake()
        {
            currentTempRoom.currentTemp = RoomTemp.getRoomTemp();
            currentTemp = currentTempRoom;
            tempText.text = ((int)currentTemp.currentTemp).ToString();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (InteractionTools.instance)
                InteractionTools.instance.ActiveAll();//to close all pages that could be conflect with the page of thermometer reading
            for (int i = 0; i < otherName.Length; i++)
            {
                if (other.name.Equals(otherName[i]))
                {
                    currentTemp = other.GetComponent<CurrentTemp>();
                    onStart.Invoke();
                    break;
                }
            }
        }
        private void OnTriggerExit(Collider other)
        {
            for (int i = 0; i < otherName.Length; i++)
            {
                if (other.name.Equals(otherName[i]))
                {
                    currentTemp = currentTempRoom;
                    tempText.text = ((int)currentTemp.currentTemp).ToString();
                    onEnd.Invoke();
                    break;
                }
            }
        }

        private void Update()
        {
            //this will determine if the difference between the current temperature value 
            //and the current displayed value 
            deltaTemp = currentDisplayedTemp - currentTemp.currentTemp;
            deltaTemp = Mathf.Round(deltaTemp * 10f)*0.1f;
            if (deltaTemp == 0)
                return;


            currentDisplayedTemp -= tempReadSpeed * Time.deltaTime * (deltaTemp);
            tempText.text = (Mathf.Round(currentDisplayedTemp * 10f)*0.1f).ToString();
            
        }
    }
}
