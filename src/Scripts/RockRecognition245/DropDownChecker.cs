/*
 * Listens to every listed dropdown. The first time a value change leaves all of them at zero or
 * above, it invokes allChoose once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RockRecognition245
{
    public class DropDownChecker : MonoBehaviour
    {
        public TMPro.TMP_Dropdown[] tMP_Dropdowns;
        public UnityEvent allChoose;
        bool done;

        private void Start() {          
            foreach (var item in tMP_Dropdowns)
            {
                item.onValueChanged.AddListener((value)=> {
                    CheckAllChoosen();
                });
            }
        }

        void CheckAllChoosen(){
            foreach (var item in tMP_Dropdowns)
            {
                if(item.value <= -1){
                    return;
                }
            }
            // done blocks repeat invocations after the first success.
            if(!done){
                done = true;
                allChoose.Invoke();
            }
        }
    }
}
