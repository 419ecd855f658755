/*
 * Places a tissue onto a target when the dragged tissue's trigger touches a collider named
 * colliderName whose CheckTissue has no tissue yet. The tissue is tweened onto the target, locked
 * in place, filled, and the target is flagged. ExperimentManager is then asked to check whether
 * every target now has one.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class Tissue : MonoBehaviour
    {
        public string colliderName;
        public GameObject tissue;
        public Transform point;
        public bool isAdded;
        public Vector3 rotateValues;
        public float timeToRotate;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == colliderName)
            {
                if (!other.GetComponent<CheckTissue>().isHaveTissue)
                {
                    // Keeps the target's x and z but takes the height from point, so the tissue
                    // sits on the target at a fixed level.
                    tissue.transform.DOMove(new Vector3(other.transform.position.x, point.transform.position.y, other.transform.position.z), 1f);
                    tissue.transform.DORotate(rotateValues, timeToRotate);
                    tissue.transform.DOScaleX(23f, 1f);
                    tissue.GetComponent<DragGameObject>().blockDrag = true;
                    tissue.GetComponent<RepostionObject>().activeRepostion = false;
                    tissue.GetComponent<ClampDragObjects>().enabled = false;
                    tissue.GetComponent<FillingSolotion>().Increase(100);
                    // Setting this flag makes later trigger entries on the same target skip the
                    // placement.
                    other.GetComponent<CheckTissue>().isHaveTissue = true;
                    isAdded = true;
                    ExperimentManager.instance.AllHaveTissue();
                }
            }
        }
    }
}
