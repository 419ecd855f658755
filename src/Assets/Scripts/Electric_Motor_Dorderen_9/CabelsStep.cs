/*
 * Snaps a cable into place when the object named objectName enters this trigger. It stops the
 * cable's repositioning, rotation and dragging, moves it to posToSet over 0.5 s, flags it as added
 * and asks CabelsManager to recount. stepDone, set by the manager, blocks later entries.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace ElectricMotor
{
    public class CabelsStep : MonoBehaviour
    {
        [SerializeField] string objectName;
        [SerializeField] Transform posToSet;
        [SerializeField] GameObject cable;
        public bool isCableAdded;
        public bool stepDone;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName && !stepDone)
            {
                cable.GetComponent<RepostionObject>().enabled = false;
                cable.GetComponent<RotateWhenDrag>().enabled = false;
                cable.GetComponent<DragGameObject>().blockDrag = true;
                cable.transform.DOMove(posToSet.transform.position, 0.5f);
                isCableAdded = true;
                CabelsManager.instance.CompleteAddCable();
            }
        }
    }
}
