using UnityEngine;

namespace Temperature
{
    /// <summary>
    /// this class will represent an object that can change its 
    /// color based on its temperature 
    /// and collision with other objects that has a temperature
    /// 
    /// </summary>
    public class CurrentTemp : MonoBehaviour
    {
        /// <summary>
        /// this variable determins when the object enters or leavs another object
        /// </summary>
        public bool run;
        /// <summary>
        /// this variable represents the temprature of the object
        /// </summary>
        public float currentTemp;
        /// <summary>
        /// this variable represents the final temperature of the object
        /// </summary>
        [SerializeField]
        float finalTemp;

        /// <summary>
        /// this variable represents the time that will take to change 
        /// from current temp to the finaltemperature
        /// </summary>
        [SerializeField]
        float time;

        /// <summary>
        /// this variable represents to start temprature of the object
        /// </summary>
        float startTemp;

        /// <summary>
        /// this variable represents the rate of change of temperature in time
        /// </summary>
        float tempdeff;
        float passedTime;

        private void Start()
        {
            startTemp = RoomTemp.getRoomTemp();
            tempdeff = finalTemp - startTemp;
        }

        private void Update()
        {
            if (passedTime > time || !run)
                return;

            passedTime += Time.deltaTime;
            currentTemp = startTemp + (passedTime / time) * tempdeff;
        }

        /// <summary>
        /// this function is used to update the difference temperature , but only 
        /// when the start temprature is changed
        /// </summary>
        /// <param name="final"></param>
        public void SetTempDeff(float final)
        {
            tempdeff = final - startTemp;
            passedTime = 0;
            currentTemp = 0f;
        }
    }
    /// <summary>
    /// static class that represents a global temperature
    /// </summary>
    public static class RoomTemp
    {
        /// <summary>
        /// is global static variable represents temperature of room or any other enviroment
        /// </summary>
        static float roomTemp = 25;
        /// <summary>
        /// is static static function that returns an instance of room temp
        /// </summary>
        public static float getRoomTemp()
        {
            return roomTemp;
        }
    }
}
