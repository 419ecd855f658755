/*
 * A press of the 3D reset button, through its SwitchEvent or a click on this object, nudges the
 * button 0.0007 along X over 0.3 seconds. The button then snaps back to the position saved in
 * Start, resetEvent is invoked and the arrow is hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
using DG.Tweening;
namespace YeastGrowth_DORDEREN_16
{
    public class ResetButton : MonoBehaviour
    {
        public Button3D resetButton; 
        public GameObject arrow;
        public UnityEvent resetEvent;
        private Vector3 initPos;
        private int index;
        void Start()
        {
            initPos = resetButton.transform.position; 
        }

        private void Awake()
        {
            // Awake runs before Start, so the listener exists before initPos is stored; until
            // Start runs, initPos is the zero vector.
            resetButton.SwitchEvent.AddListener(()=> { OnMouseDown(); });
        }
        void OnMouseDown()
        {
            Sequence seq = DOTween.Sequence();
            seq.Append(resetButton.transform.DOMoveX(resetButton.transform.position.x + 0.0007f,0.3f))
                .OnComplete(() =>
            {
                resetButton.transform.position = initPos;
                resetEvent.Invoke(); 
                arrow.SetActive(false);
            });
        }
    }
}
