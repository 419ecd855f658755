using UnityEngine;

namespace MovOnAir
{
    public class PressComp : MonoBehaviour
    {
        public MoveEqu mov;
        /*this to make def for any objects used like txt fields*/
        public Used[] used;
        /// <summary>
        /// Starts the move and reopens the input fields of every Used marked as used. It then
        /// disables its own collider so it can be pressed only once.
        /// </summary>
        void OnMouseDown()
        {
            mov.MoveAll();
            foreach(var item in used)
            {
                if(item.used)
                    item.Prepare();
            }
            GetComponent<Collider>().enabled = false;
           
        }
    }
}
