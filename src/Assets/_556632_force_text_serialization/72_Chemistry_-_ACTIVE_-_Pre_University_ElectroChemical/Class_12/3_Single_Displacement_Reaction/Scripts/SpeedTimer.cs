/*
 * Copies the inspector-set speed into the referenced Timer's quickTime when SetQuickTimer is
 * called.
 */
using UnityEngine;
using Template;
using UnityEngine.UI;
namespace SingleDisplacementReaction82
{
    public class SpeedTimer : MonoBehaviour
    {

        [SerializeField] Timer timer;
        [SerializeField] float speed;
        public void SetQuickTimer()
        {
            timer.quickTime = speed;
        }
    }

}
