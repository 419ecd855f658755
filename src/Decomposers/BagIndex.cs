/*
 * A flag that CheckBoolleen raises and ExperimentManager reads before opening the next day.
 */
using UnityEngine;

namespace Decomposers{
    public class BagIndex : MonoBehaviour
    {

        public bool isAdded;
        public void CheckBoolleen(){
            isAdded = true;
        }

           
 
    }
}
