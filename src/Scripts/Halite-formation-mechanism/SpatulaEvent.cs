/*
 * Runs the salt-mixing step. When the object named objectName is touched at instruction index 6,
 * dragging, repositioning and drag rotation are stopped, the mix animation plays and the salt
 * solution starts decreasing. EndMix then restores movement, hides the salt and re-enables step
 * switching. It also completes step 6, unfixes the first FixObjectV1 slot and destroys the
 * animation component.
 */
using UnityEngine;
using Template;

namespace Halite_formation_mechanism
{
    public class SpatulaEvent : MonoBehaviour
    {
        public string objectName;
        public FillingSolotion salt;
        private DragGameObject dragGame;
        private RepostionObject repostion;
        private RotateWhenDrag whenDrag; 
        private SpatulaMixAnmation spatulaMix; 
        private void Start()
        {
            dragGame = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            whenDrag = GetComponent<RotateWhenDrag>();
            spatulaMix = GetComponent<SpatulaMixAnmation>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (ListInstructionsManager.instance.currentIndex == 6 && other.gameObject.name == objectName )
            {
                dragGame.blockDrag = true;
                // This collider is not turned back on, so after the first valid touch no further
                // trigger can start the mix again.
                GetComponent<Collider>().enabled = false;
                repostion.activeRepostion = false;
                whenDrag.enabled = false;
                spatulaMix.PlayMixAnimation(EndMix);
                salt.Decrease(0);
            }
        }

        private void EndMix()
        {
            dragGame.blockDrag = false;
            repostion.activeRepostion = true;
            whenDrag.enabled = true;
            salt.gameObject.SetActive(false);
            if(EventsManager.instance)
            {
               EventsManager.instance.EnableSwitchStepsOrder1(); 
            }
           
            StepsOrderTemplate.instance.SetStepCompleted(6);
            GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
            Destroy(spatulaMix);
        }
    }
}
