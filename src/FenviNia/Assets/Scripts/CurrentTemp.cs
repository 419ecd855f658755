/*
 * Ramps currentTemp linearly from room temperature to finalTemp over time seconds while run is
 * set; for example, 25 to 85 over 60 s reads 55 after 30 s.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class CurrentTemp : MonoBehaviour
    {
        float startTemp = RoomTemp.getRoomTemp();
        public bool run;
        public float currentTemp;
        [SerializeField]
        private float finalTemp,time;

        private float tempdeff, passedTime;
        
        private void Start()
        {   
            tempdeff = finalTemp - startTemp;
        }

        private void Update()
        {
            if(!(passedTime > time) && run)
            {
                passedTime += Time.deltaTime;
                currentTemp = startTemp + (passedTime / time) * tempdeff;
            }
        }
    }
}
