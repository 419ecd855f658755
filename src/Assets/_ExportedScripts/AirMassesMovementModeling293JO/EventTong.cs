/*
 * Picks up paper with the tongs. On a trigger from the object named paperName while nothing is
 * held, it parents that object to the tongs at posPaper's position and calls Decrease(0) on the
 * FillingSolotion from Awake. open calls Increase(tongOpenValue) only while havePaper is false,
 * and this class never clears havePaper.
 */
using UnityEngine;
using Template;

namespace AirMassesMovementModeling293JO
{
    public class EventTong : MonoBehaviour
    {
        public string paperName;
        public Transform posPaper;
        public float tongOpenValue;

        public bool havePaper;

        FillingSolotion tongBlend;
        private void Awake()
        {
            tongBlend = GetComponent<FillingSolotion>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!havePaper && other.name.Equals(paperName))
            {
                havePaper = true;
                other.transform.SetParent(transform);
                other.transform.position = posPaper.position;
                tongBlend.Decrease(0);
            }
        }

        public void open()
        {
            if (!havePaper)
            {
                tongBlend.Increase(tongOpenValue);
            }
        }
    }
}
