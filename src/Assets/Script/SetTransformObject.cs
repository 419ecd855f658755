/*
 * Tweens obj's position, rotation and scale toward the current values of targetTransform using
 * DOTween. Space chooses world or local values. SetTransform and SetPosAnRotation both dispatch on
 * Space to SetTransformWorld or SetTransformLocal. Those then start one position tween, one
 * rotation tween and one scale tween at once, so the three run concurrently with their own
 * durations. The overload with parameters first replaces the stored target and move duration.
 */
using DG.Tweening;
using UnityEngine;
namespace Template
{
    public class SetTransformObject : MonoBehaviour
    {
        public GameObject obj;

        public Transform targetTransform;

        public float durationMove;
        public float durationRotate;
        public float durationScale;

        public Space space;

        public Space Space { get => space; set => space = value; }

        /// <summary>
        /// Only targetTransform and durationMove are overwritten here, so the rotation and scale
        /// tweens still use the durationRotate and durationScale already set on the component.
        /// </summary>
        public void SetTransform(Transform targetTransform, float durationMove)
        {
            this.targetTransform = targetTransform;
            this.durationMove = durationMove;
            SetTransform();
        }

        public void SetTransform()
        {
            switch (Space)
            {
                case Space.World:
                    SetTransformWorld();
                    break;
                case Space.Self:
                    SetTransformLocal();
                    break;
                default:
                    break;
            }
        }

        public void SetTransformWorld()
        {
            SetPositionWorld();
            SetRotationWorld();
            // Scale has no world variant because DOScale drives localScale, so both modes copy
            // targetTransform.localScale.
            SetScalLocal();
        }
        public void SetTransformLocal()
        {
            SetPositionLocal();
            SetRotationLocal();
            SetScalLocal();
        }
        public void SetPosAnRotation()
        {
            switch (Space)
            {
                case Space.World:
                    SetTransformWorld();
                    break;
                case Space.Self:
                    SetTransformLocal();
                    break;
                default:
                    break;
            }

        }
        public void SetPositionWorld()
        {
            // The end point is read once when the tween is created. If targetTransform moves
            // later, the running tween does not follow it.
            obj.transform.DOMove(new Vector3(targetTransform.position.x, targetTransform.position.y, targetTransform.position.z), durationMove);
        }
        public void SetRotationWorld()
        {
            obj.transform.DORotateQuaternion(new Quaternion(targetTransform.rotation.x, targetTransform.rotation.y, targetTransform.rotation.z, targetTransform.rotation.w), durationRotate);
        }
        public void SetPositionLocal()
        {
            obj.transform.DOLocalMove(new Vector3(targetTransform.localPosition.x, targetTransform.localPosition.y, targetTransform.localPosition.z), durationMove);
        }
        public void SetRotationLocal()
        {
            obj.transform.DOLocalRotateQuaternion(new Quaternion(targetTransform.localRotation.x, targetTransform.localRotation.y, targetTransform.localRotation.z, targetTransform.localRotation.w), durationRotate);
        }
        public void SetScalLocal()
        {
            obj.transform.DOScale(new Vector3(targetTransform.localScale.x, targetTransform.localScale.y, targetTransform.localScale.z), durationScale);
        }
    }

}
