/*
 * Sets the Thermometer on the same object to a read speed of Speed, then asks it to move to Temp.
 * The speed is assigned before ChangeTemp is called.
 */
using UnityEngine;
using Template;
namespace HeatTemperatureJo279
{
    public class ChangeThermoData : MonoBehaviour
    {
        Thermometer thermometer;


        public float Temp;
        public float Speed;
        void Awake()
        {
            thermometer = GetComponent<Thermometer>();
        }

        public void Change()
        {
            thermometer.tempReadSpeed = Speed;
            thermometer.ChangeTemp(Temp);



        }

    }
}
