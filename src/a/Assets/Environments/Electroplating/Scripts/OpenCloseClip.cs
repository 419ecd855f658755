/*
 * Opens or closes the clip by driving its FillingSolotion blend to 50 or 0; isOpen makes a
 * repeated Open or Close do nothing until the other one is called.
 */
using UnityEngine;
using Template;

namespace Electroplating
{
    public class OpenCloseClip : MonoBehaviour
    {
        FillingSolotion openClip;
        bool isOpen;

        private void Start() {
            openClip = GetComponent<FillingSolotion>();
        }
        public void Open(){
            if(!isOpen)
            {
                openClip.Increase(50);
                isOpen = true;
            }
        }

        public void Close(){
            if(isOpen)
            {
                openClip.Decrease(0);
                isOpen = false;
            }
        }
    }
}
