/*
 * Turns a 3D button press into a reset of every listed slide: the button nudges along x, and when
 * the tween ends it snaps back, each BrokeSliceStep runs ResetMicro and the arrow hides.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace AnimalClassification
{
    public class ResetMicroButton : MonoBehaviour
    {
        public Button3D resetButton;
        public GameObject arrow;
        Vector3 initPos;
        public BrokeSliceStep[] brokeSlices;
        private void Start()
        {
            // Rest position read once; every press ends by restoring it, so overlapping presses
            // still finish there.
            initPos = resetButton.transform.position;
        }

        private void Awake()
        {
            resetButton.SwitchEvent.AddListener(() => { OnMouseDown(); });
        }

        void OnMouseDown()
        {

            DOTween.Sequence().Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f, 0.3f)).OnComplete(() =>
            {
                resetButton.transform.position = initPos;
                for (int i = 0; i < brokeSlices.Length; i++)
                {
                    brokeSlices[i].ResetMicro();
                }
                arrow.SetActive(false);
            });
        }
    }
}
