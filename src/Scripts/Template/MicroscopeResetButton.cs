/*
 * Plays a short press nudge and then resets. The button slides 0.0007 along X over 0.3 s, snaps
 * back to its Start position, fires resetEvent and hides the arrow.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace Template
{
    public class MicroscopeResetButton : MonoBehaviour
    {
        public Button3D resetButton;
        public GameObject arrow;
        public UnityEvent resetEvent;
        Vector3 initPos;
        void Start()
        {
            initPos = resetButton.transform.position;
        }
        private void Awake()
        {
            // The button's SwitchEvent runs the same routine as a direct mouse click on this
            // collider.
            resetButton.SwitchEvent.AddListener(() => { OnMouseDown(); });
        }
        void OnMouseDown()
        {



            DOTween.Sequence().Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f
            , 0.3f)).OnComplete(() =>
            {
                resetButton.transform.position = initPos;
                resetEvent.Invoke();
                arrow.SetActive(false);
            });

        }
    }


}
