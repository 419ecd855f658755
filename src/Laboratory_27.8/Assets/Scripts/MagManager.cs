/*
 * Pushes the boat along its local z while the collider named magCube stays in this trigger:
 * forward on instruction 8 and backward on instruction 10. Each step grows over time, because x
 * rises by 0.000001 on every stay callback and nothing in this class resets it, so the growth
 * carries over from one instruction to the other.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace the_effect_of_force_on_bodies
{
    public class MagManager : MonoBehaviour
    {
        public string magCube;
        public GameObject boat;
        public Vector3 vector; 
        
        private float x;
        
        void OnTriggerExit(Collider other)
        {
            if (other.name.Equals(magCube)) 
            {
                var vectory=new Vector3(boat.transform.position.x,boat.transform.position.y,boat.transform.position.z);   
                boat.transform.position = vectory;
            }
        }

        private void OnTriggerStay(Collider other)
        {
            if (other.name.Equals(magCube) )
            {
                if (ListInstructionsManager.instance.currentIndex == 8) 
                    { 
                       // Translate works in local space by default. Example: after 1000 stay calls
                       // x is about 0.001, so the boat moves about 0.001 units per call, and the
                       // deltaTime term adds at most a billionth.
                       boat.transform.Translate(new Vector3(0, 0, x + 0.000000001f * Time.deltaTime)); 
                        x+=0.000001f;
                        
                    } 
                if (ListInstructionsManager.instance.currentIndex == 10) 
                    {  
                        
                        boat.transform.Translate(new Vector3(0, 0, -(x + 0.000000001f * Time.deltaTime))); 
                        x+=0.000001f;
                        
                    } 
            } 
   
        }
    }
}
