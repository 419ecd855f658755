/*
 * Returns the ruler to a free, draggable state. Repositioning, dragging, rotation, height handling
 * and its own collider come back at once, and the camera switches to the main view. fixCollider is
 * re-enabled one second later through Invoke.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Density_measurement
{
    public class RulerEvent : MonoBehaviour
    {
        RepostionObject repostion;
        DragGameObject dragGame;
        RotateWhenDrag rotate;
        FixObjectV1 fixObject;
        Collider collider;
        public Collider fixCollider;
        ObjectHight objectHight;




        // Start is called before the first frame update
        void Start()
        {
            // All five components come from this GameObject, so it must carry each one before
            // ResetTools runs.
            repostion = GetComponent<RepostionObject>();
            dragGame = GetComponent<DragGameObject>();
            rotate = GetComponent<RotateWhenDrag>();
            fixObject = GetComponent<FixObjectV1>();
            collider = GetComponent<Collider>();
            objectHight = GetComponent<ObjectHight>();


        }
        public void ResetTools()
        {
            repostion.activeRepostion = true;
            dragGame.blockDrag = false;
            rotate.enabled = true;
            // Only the first fixObjectData entry is cleared, so FixObjectV1 needs at least one.
            fixObject.fixObjectData[0].isFixed = false;
            collider.enabled = true;
            objectHight.enabled = true;
            EvvitiaTemplate.CameraLenseManagerV1.instance.SwitchToMainCam();
            // Invoke finds ResetCollider by name, so renaming it breaks this; calling ResetTools
            // again within the second schedules a second call.
            Invoke("ResetCollider", 1f);
        }

        public void ResetCollider()
        {
            fixCollider.enabled = true;
        }
    }


}
