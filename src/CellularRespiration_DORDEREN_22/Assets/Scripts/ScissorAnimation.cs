/*
 * Drives a scissor's open and close animation through the animator's ScissorOpen bool and runs a
 * timed cut. StartCut opens the scissor and starts a CorotinePause created in Start with the time
 * delay and EndCut as its callback. EndCut closes the scissor, swaps two object sets, re-enables
 * RepostionObject and restores the rotation captured in Start. Each of these entry points first
 * calls InteractionTools.ActiveAll when that singleton exists. The pause helper's events are
 * started in Start and released in OnDestroy.
 */
using UnityEngine;
using Template;
namespace CellularRespiration_DORDEREN_22
{
    public class ScissorAnimation : MonoBehaviour
    {
        [SerializeField] Animator animator;
        /// <summary>
        /// Delay in seconds given to CorotinePause in Start. Changing it afterwards does not affect
        /// the instance that was already created.
        /// </summary>
        int time = 1;
        int time1 = 1;
        RepostionObject repostionObject;
        Quaternion initRotation;
        [SerializeField] GameObject[] activeObjects;
        [SerializeField] GameObject[] inAactiveObjects;
        CorotinePause corotinePause;
        void Start()
        {
            animator = GetComponent<Animator>();
            repostionObject = GetComponent<RepostionObject>();
            // Captured once, so EndCut always returns the scissor to its scene-start orientation.
            initRotation = transform.rotation;
            corotinePause = new CorotinePause(time, EndCut);
            corotinePause.StartEvents();
        }
        void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        public void CloseScissor()
        {
            animator.SetBool("ScissorOpen", false);
        }
        public void OpenScissor()
        {
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }
            animator.SetBool("ScissorOpen", true);
        }
        public void StartCut()
        {
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }
            animator.SetBool("ScissorOpen", true);
            corotinePause.StartCorotinePause();
        }
        
        void EndCut()
        {
            if (InteractionTools.instance)
            {
                InteractionTools.instance.ActiveAll();
            }
            animator.SetBool("ScissorOpen", false);
            // Deactivation runs before activation, so an object listed in both arrays ends up
            // active.
            InActiveObjects();
            ActiveObjects(true);
            // Hands the scissor back to RepostionObject only after the cut completes.
            repostionObject.enabled = true;
            transform.rotation = initRotation;
        }
        
        void ActiveObjects(bool value)
        {
            foreach (var item in activeObjects)
            {
                item.SetActive(value);
            }
        }
        void InActiveObjects()
        {
            foreach (var item in inAactiveObjects)
            {
                item.SetActive(false);
            }
        }
    }
}
