/*
 * Each click toggles the tablet between its starting pose and the pose of pos, tweening position,
 * rotation and scale over 0.1 s. icons[0] marks the starting pose and icons[1] the zoomed pose, so
 * at least two icons are needed.
 */
using DG.Tweening;
using UnityEngine;

namespace FluidFlow
{
    public class FulllScreenTablet : MonoBehaviour
    {
        public Sprite[] icons;
        public SpriteRenderer buttonImage;
        public Transform pos;
        private Vector3 startPos;
        private Vector3 startRot;
        private Vector3 startScale;

        bool zoomedIn;
        // Start is called before the first frame update
        void Start()
        {
            // The starting pose is captured in Start. The target pose is read from pos at click
            // time.
            startPos = transform.position;
            startRot = transform.rotation.eulerAngles;
            startScale = transform.localScale;
        }
        bool canClick = true;
        private void OnMouseDown()
        {
            if (!canClick)
                return;

            if (zoomedIn)
            {
                ZoonInOut(startPos, startRot, startScale);
                buttonImage.sprite = icons[0];
                zoomedIn = false;
            }
            else
            {
                zoomedIn = true;
                buttonImage.sprite = icons[1];

                ZoonInOut(pos.position, pos.rotation.eulerAngles, pos.localScale);

            }
            // Clicks stay blocked until the move tween finishes and sets canClick back.
            canClick = false;

        }

        void ZoonInOut(Vector3 pos, Vector3 rot, Vector3 scale)
        {
            // Only the move tween reopens clicks. Rotate and scale share the same 0.1 s length.
            transform.DOMove(pos, 0.1f).OnComplete(() => { canClick = true;});
            transform.DORotate(rot, 0.1f);
            transform.DOScale(scale, 0.1f);
        }

    }
}
