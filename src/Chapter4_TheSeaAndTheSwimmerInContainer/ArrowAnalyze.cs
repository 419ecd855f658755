/*
 * Animates a UI arrow once Analyze is set: over one second it shrinks to 71% of its width and
 * 0.005 in height, and rotates toward finalDeg on z. GoNext completes the current step only if the
 * paired arrow is also analyzing. ResetStuff restores the size, rotation and timer.
 */
using UnityEngine;

namespace Net2
{
    public class ArrowAnalyze : MonoBehaviour
    {
        [field: SerializeField] public bool Analyze { get; set; }
        [SerializeField] private float finalDeg;
        [SerializeField] private ArrowAnalyze otherArrowAnalyze;
        private Vector2 startRect;
        private Vector2 finalRect;
        private Quaternion startRotation;
        private Quaternion finalRotation;
        private float t;
        private RectTransform rt;
        private void OnEnable()
        {
            rt = GetComponent<RectTransform>();
            startRect = rt.sizeDelta;
            // For example, a width of 100 ends at 71.
            finalRect = new Vector2(startRect.x * .71f, 0.005f);
            startRotation = rt.localRotation;
            finalRotation = Quaternion.Euler(0, 0, finalDeg);
        }
        private void Update()
        {
            // t counts seconds and drives Lerp directly, so the animation lasts about one second
            // and stops once t reaches 1.
            if(Analyze && t < 1)
            {
                t += Time.deltaTime;
                rt.sizeDelta = Vector2.Lerp(startRect, finalRect, t);
                rt.localRotation = Quaternion.Lerp(startRotation, finalRotation, t);
            }
        }

        public void GoNext()
        {
            if(otherArrowAnalyze.Analyze)
                StepsOrderManager.instance.SetStepCompleted();
        }
        public void ResetStuff()
        {
            rt.sizeDelta = startRect;
            rt.rotation = startRotation;
            t = 0;
            Analyze = false;
        }
    }
}
