/*
 * Opens the next day once the bag is back. AllInCloset, guarded by cheker and the bag's isAdded
 * flag, disables zoom, closes the door and enables the day buttons at the current index. cheker
 * stays true until a day click in ChangeCrumbThroughDays clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using Template ;

namespace Decomposers{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance ;
        public BagIndex bags;
        public ChangeCrumbThroughDays changeThrowDays;
        public GameObject door;
        public bool cheker;
        void Start(){
            instance = this;
        }
        public void  AllInCloset(){
        if(cheker == false){
            if(bags.isAdded != true){
                return;       
            }

            changeThrowDays.zoomIn.interactable = false;
            door.GetComponent<RotateDoor>().ResetRotate();

            cheker = true;

            Buttons();
        }
    }

    public void Buttons(){
            print("before index:"+ changeThrowDays.index);
            changeThrowDays.crumbRules[changeThrowDays.index].dayButton.interactable = true;
            changeThrowDays.crumbRules[changeThrowDays.index].dayButtonEN.interactable = true;
            print("after index:"+ changeThrowDays.index);
    }
    }

}
