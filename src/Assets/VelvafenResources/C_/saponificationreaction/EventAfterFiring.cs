/*
 * Handles what follows a pour from a cylinder, branching on whether the instruction index equals
 * stepIndexFirst or stepIndexSecound. On the first step, the target solution is increased and a
 * given transform shrinks away after a delay. On the second step, the poured object grows to full
 * size, and the cylinder's first other object gets a new emptying point and angle. Also on the
 * second step, dragging is unblocked and a transform shrinks and is then hidden. OffFlame switches
 * the shared burner off.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace saponificationreaction
{
    public class EventAfterFiring : MonoBehaviour
    {
        public int stepIndexFirst;
        public int stepIndexSecound;

        public RotateToEmpty cylinder;
        public Transform newPoint;

        public Quaternion RotateAngleInLastCylinder;
       
        public void AfterCylinder(GameObject gameObject)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndexFirst)
            {
                // Looks up FillingSolotion on the object or its ancestors and raises it by 10.
                gameObject.GetComponentInParent<FillingSolotion>().Increase(10f);
            }
            else if (ListInstructionsManager.instance.currentIndex == stepIndexSecound)
            {
                gameObject.transform.DOScale(Vector3.one, 3f);
                // Only the first entry of the cylinder's otherObjects is redirected, so later
                // pours for that entry use newPoint and RotateAngleInLastCylinder.
                cylinder.otherObjects[0].posEmpty = newPoint;
                cylinder.otherObjects[0].rotateAngle = RotateAngleInLastCylinder;
            }
            
        }
        public void AfterCylinderBlockDrag(DragGameObject drag)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndexSecound)
            {
                drag.blockDrag = false;
            }
            
        }
        public void AfterCylinderScale(Transform transform)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndexFirst)
            {
                // Waits 3 s, then shrinks to zero over 20 s; the object stays active.
                transform.DOScale(Vector3.zero, 20f).SetDelay(3f);
            }
        }
        
        public void AfterCylinderScale2(Transform transform)
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndexSecound)
            {
                (transform.DOScale(Vector3.zero, 10f).SetDelay(3f)).OnComplete(() =>
                {
                    // Deactivation happens only after the 3 s delay plus the 10 s shrink.
                    transform.gameObject.SetActive(false);
                });
                
            }
        }

        public void OffFlame()
        {
            // Clears the gas button and firing flags and stops the sound before SwitchGaz is
            // called.
            BunsenBurner.instance.gazButton.isClicked = false;
            BunsenBurner.instance.isFiring = false;
            BunsenBurner.instance.StopSound();
            BunsenBurner.instance.SwitchGaz();

        }

        
    }
}
