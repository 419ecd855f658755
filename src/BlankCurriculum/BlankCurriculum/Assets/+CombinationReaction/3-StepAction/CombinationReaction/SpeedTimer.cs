/*
 * Sets the referenced Timer's quickTime to the inspector-set speed when SetQuickTimer is called.
 */
using UnityEngine;

namespace CombinationReaction
{
    public class SpeedTimer : MonoBehaviour
    {

        [SerializeField]
        private Template.Timer timer;
        [SerializeField]
        private float speed;

        public void SetQuickTimer()
        {
            timer.quickTime = speed;
        }
    }

}
