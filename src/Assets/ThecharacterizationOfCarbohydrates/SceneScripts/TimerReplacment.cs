/*
 * Destroys the referenced timer GameObject whenever DestroyTimer is invoked.
 */
using UnityEngine;

namespace Replacment
{
    public class TimerReplacment : MonoBehaviour
    {
        public GameObject timer;
        public void DestroyTimer()
        {
            Destroy(timer);
        }
    }
}
