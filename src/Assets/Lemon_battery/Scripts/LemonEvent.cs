/*
 * Lets the user click a lemon at instruction 6 to play its animation and report the click to
 * ExperimentManager. The animation resets when the shared Timer ends.
 */
using UnityEngine;
using Template;
namespace Lemon_battery
{
    public class LemonEvent : MonoBehaviour
    {
        Animator animator;
        Checker checker;
        void Start()
        {
            animator = GetComponent<Animator>();
            checker = GetComponent<Checker>();
            Timer.instance.endTime.AddListener(EndAnimation);
        }
        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 6)
            {
                animator.SetBool("isClicked", true);
                checker.IsClicked = true;  
                ExperimentManager.instance.AllLemonesClicked();
            }
        }
        public void SpeedUpTimer()
        {
            // Changes only the Animator's playback speed, doubling it.
            animator.speed = 2;
        }
        void EndAnimation()
        {
            animator.SetBool("isClicked", false);
        }
    }
}
