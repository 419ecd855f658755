/*
 * Hides this object on enable unless it is still needed. Once Done has run it always hides, and
 * with haveCount it hides until EventForClips.count rises above maxCount.
 */
using UnityEngine;

namespace HowDoesLightAffectPlants10
{
    public class EventDoneDays : MonoBehaviour
    {
        public bool haveCount;
        public bool isDone;
        private void OnEnable()
        {
            if (isDone)
            {
                gameObject.SetActive(false);
            }
            else if(haveCount)
            {
                if (EventForClips.instance.count <= EventForClips.instance.maxCount)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        public void Done()
        {
            isDone = true;
            gameObject.SetActive(false);
        }
    }
}
