/*
 * Moves the clicked object to finalPos's position and rotation over 0.7 seconds and shows a back
 * button. PutObjectBack tweens the object back to the pose stored in Start and clears isFocus when
 * the move ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
namespace MassAndWeight63
{
    public class FocusOn : MonoBehaviour
    {
        Vector3 initPos;
        Quaternion initRot;
        public GameObject finalPos;
        public GameObject BackButton;
        [HideInInspector]
        public bool isFocus;
        void Start()
        {
            initPos = transform.position;
            initRot = transform.rotation;
        }

        void Awake()
        {
        }

        void OnMouseUp()
        {
            // Ignores the click while the object is already focused.
            if (DOTween.IsTweening(this) || isFocus)
                return;
            transform.DOMove(finalPos.transform.position, .7f, false);
            transform.DORotate(finalPos.transform.rotation.eulerAngles, .7f, RotateMode.Fast);
            isFocus = true;
            BackButton.gameObject.SetActive(true);
        }

        public void PutObjectBack()
        {
            BackButton.gameObject.SetActive(false);
            transform.DORotate(initRot.eulerAngles, .7f, RotateMode.Fast);
            transform.DOMove(initPos, .7f, false)
            .OnComplete(() =>
            {
                // isFocus clears only after the return move finishes, so clicks made during the
                // return are ignored.
                isFocus = false;
            });
        }
    }
}
