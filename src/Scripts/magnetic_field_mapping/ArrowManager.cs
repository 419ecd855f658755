/*
 * Starts and stops an arrow animation by setting the Animator bool "Arrow" on the Animator of the
 * same object.
 */
using UnityEngine;
using UnityEngine.Events;
namespace magnetic_field_mapping
{
    public class ArrowManager : MonoBehaviour
    {
  
        private Animator anim; 

        // Start is called before the first frame update
        void Start()
        {
            anim = GetComponent<Animator>();
        }

        public void  StartAnimation()
        {
            anim.SetBool("Arrow",true);

        }
        public void  StopAnimation()
        {
            anim.SetBool("Arrow", false);

        }
    }
}
