using UnityEngine;

namespace FreeFall
{
    // The lower photogate: the timer starts when a ball passes the first detector and stops when it passes this one.
    public class TheSecondDetector : MonoBehaviour
    {
        [SerializeField] private Transform theFirstDetector;

        public float FirstDetectorHeight()
        {
            return theFirstDetector.position.y;
        }

        // The height between the two gates in metres, as the ruler beside them reads it.
        public float GetDiff()
        {
            return (float)System.Math.Round(theFirstDetector.position.y - transform.position.y, 2);
        }
    }
}
