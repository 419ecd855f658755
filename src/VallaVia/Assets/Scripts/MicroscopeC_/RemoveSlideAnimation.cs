/*
 * Toggles an animated object between open and closed on each click, keeping the state in isOpened
 * and running PlayAnimation's Open or Close leg. isOpened starts from its serialized value, so it
 * must match the object's starting pose.
 */
using UnityEngine;
namespace MicroScope
{
    public class RemoveSlideAnimation : MonoBehaviour
    {
        public AnimationMove.PlayAnimation playAnimation;
        public LensMicroScopeManager lensMicroScopeManager;
        public bool isOpened;

        public void OnMouseDown()
        {
            OnRemoved();
        }
        public void OnRemoved()
        {
            if (isOpened)
            {
                isOpened = false;
                playAnimation.Close();
            }
            else
            {
                isOpened = true;
                playAnimation.Open();
            }
        }
    }
}
