/*
 * ResetAllTools frees the rope, rod and glass rod. For each object it unfixes the first fix entry,
 * re-enables repositioning, unblocks dragging and clears the parent, so the object moves freely in
 * world space. The rope's filling is also decreased with 0, and the two rods get their height
 * control back. The isReset flag makes the reset run once; a caller must clear it through IsReset
 * to allow another run. Index 0 means each object needs at least one fixObjectData entry.
 */
using Template;
using UnityEngine;

namespace Electrical_attraction_and_repulsion
{
    public class ExperimentManager : MonoBehaviour
    {
        public GameObject rope;
        public GameObject rod;
        public GameObject glassRod;

        private bool isReset;

        public bool IsReset { get => isReset; set => isReset = value; }

        public void ResetAllTools()
        {
            if (!isReset)
            {
                rope.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                rope.GetComponent<RepostionObject>().activeRepostion = true;
                rope.GetComponent<DragGameObject>().blockDrag = false;
                rope.GetComponent<FillingSolotion>().Decrease(0);
                rope.transform.parent = null;

                rod.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                rod.GetComponent<RepostionObject>().activeRepostion = true;
                rod.GetComponent<DragGameObject>().blockDrag = false;
                rod.GetComponent<ObjectHight>().enabled = true;
                rod.transform.parent = null;

                glassRod.GetComponent<FixObjectV1>().fixObjectData[0].isFixed = false;
                glassRod.GetComponent<ObjectHight>().enabled = true;
                glassRod.GetComponent<RepostionObject>().activeRepostion = true;
                glassRod.GetComponent<DragGameObject>().blockDrag = false;
                glassRod.transform.parent = null;

                isReset = true;
            }

        }
    }
}
