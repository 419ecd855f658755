/*
 * Tilts the object to rotateInt while it is held and back to its starting rotation on release.
 * ClampDragObjects is off by default, is enabled only once the tilt finishes, and is disabled
 * again after the return rotation.
 */
using Template;
using UnityEngine;
using DG.Tweening;

namespace Competitive

{
    public class RotateOnDrag : MonoBehaviour
    {
        [SerializeField]
        private Vector3 rotateInt;

        Vector3 transformRot;
        private ClampDragObjects clampDrag;
        private void Start()
        {
            transformRot = this.transform.rotation.eulerAngles;
            clampDrag = GetComponent<ClampDragObjects>();
            clampDrag.enabled = false;
        }
        void OnMouseDown()
        {
            // 0.01 seconds makes the rotation near-instant while still using the tween's
            // completion callback.
            transform.DORotate(rotateInt, 0.01f).OnComplete(() =>
            {
                clampDrag.enabled = true;
            });
        }
        private void OnMouseUp()
        {

            transform.DORotate(transformRot, 0.01f).OnComplete(() =>
            {
                clampDrag.enabled = false;
            });
        }
    }
}
