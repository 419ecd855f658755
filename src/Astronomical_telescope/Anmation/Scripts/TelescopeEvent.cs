/*
 * A click while the instruction list is at index 8 snaps the telescope and ring to set rotations.
 * Step 8 is then marked complete one second later. EnableScope unblocks telescope dragging once.
 */
using Template;
using UnityEngine;


namespace Astronomical_telescope
{
    public class TelescopeEvent : MonoBehaviour
    {
        public CameraFucosOnObject onObject;
        public GameObject telescope;
        public GameObject ring;
        public Quaternion rotationPoint;
        public Quaternion rotationRingPoint;
        public bool oneShoot;

        private void OnMouseDown()
        {
            if (ListInstructionsManager.instance.currentIndex == 8)
            {
                telescope.transform.rotation = rotationPoint;
                ring.transform.rotation = rotationRingPoint;
                // Invoke looks GoNext up by name, so renaming the method breaks this; each click
                // at index 8 schedules another call.
                Invoke("GoNext", 1f);

            }
        }

        void GoNext()
        {
            StepsOrderTemplate.instance.SetStepCompleted(8);
        }

        public void EnableScope()
        {
            // oneShoot keeps later calls from unblocking again and is never cleared here.
            if (!oneShoot)
            {
                telescope.GetComponent<BlockDragObjects>().UnBlockDarg();
                oneShoot = true;
            }
        }

    }
}
