/*
 * Pressing the 3D reset button, by its SwitchEvent or a click on this object, nudges it along X
 * for 0.3 seconds, puts it back and calls ResetMicro on the first two slices, which each act only
 * at their own instruction index.
 */
using DG.Tweening;
using UnityEngine;

namespace StomataLeaf {
    public class ResetButton : MonoBehaviour
    {
        public Template.Button3D resetButton;
        public BrokenSlice[] sliceEvents;
        public GameObject arrow;

        Vector3 initPos;
        int index;
        private void Start()
        {
            initPos = resetButton.transform.position;
        }
        private void Awake()
        {
            resetButton.SwitchEvent.AddListener(() =>
            {
                OnMouseDown();
            });
        }

        private void OnMouseDown()
        {
            DOTween.Sequence()
            .Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f, 0.3f))
            .OnComplete(() =>
            {
                resetButton.transform.position = initPos;
                sliceEvents[0].ResetMicro();
                sliceEvents[1].ResetMicro();
                arrow.SetActive(false);
            });
        }
    }
}
