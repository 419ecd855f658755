/*
 * Lets the fish eat. An object named pointFoodName entering the trigger drifts toward the mouth
 * and is hidden 0.3 s later. An object named foodName lowers the food fill by decreaseValue, or
 * disables the fill when its weight is already zero or less.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using StaticNotifyRule;

namespace FishBehaviorJO335
{
    public class EventFishWithFood : MonoBehaviour
    {
        public string foodName;
        public string pointFoodName;
        public Transform mouthFish;
        public FillingSolotion foodFilling;
        public int decreaseValue;
        private GameObject food;

        private void Update()
        {
            if(food && food.activeInHierarchy)
            {
                // Moves at 0.1 units per second in world space, and only while the object is
                // active.
                food.transform.position = Vector3.MoveTowards(food.transform.position, mouthFish.position, Time.deltaTime * 0.1f);
            }
            
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(foodName))
            {
                float curAmount = foodFilling.fillSolotion.GetBlendShapeWeight(0);
                if (curAmount > 0)
                {
                    // Passes the current blend shape 0 weight minus decreaseValue: a weight of 80
                    // with decreaseValue 20 passes 60.
                    foodFilling.Decrease(curAmount - decreaseValue);
                }
                else
                {
                    foodFilling.fillSolotion.enabled = false;
                }
            }
            else if (other.name.Equals(pointFoodName))
            {
                food = other.gameObject;
                StartCoroutine(ResumeFish(other.gameObject));
            }
        }

        private IEnumerator ResumeFish(GameObject fish)
        {
            // Scaled-time wait, so it halts while Time.timeScale is 0.
            yield return new WaitForSeconds(0.3f);
            fish.SetActive(false);
            food = null;
        }
    }
}
