/*
 * StartCut, ignored once a cut is done, runs a coroutine. It opens the scissor for one second and
 * closes it for one second. It then activates one object set, deactivates another, restores the
 * start rotation and marks isCut. Finally it enables RepostionObject and disables the BoxCollider.
 * OpenScissor and CloseScissor only set the ScissorOpen animator bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
namespace HowDoesWaterTransportPlants_DORDEREN_23
{
    public class ScissorAnimation : MonoBehaviour
    {
        [SerializeField] Animator animator;
        [SerializeField] GameObject[] activeObjects;
        [SerializeField] GameObject[] inAactiveObjects;
        public bool isCut;
        Quaternion initRotation;
        void Start()
        {
            animator = GetComponent<Animator>();
            initRotation = transform.rotation;
        }
        public void CloseScissor()
        {
            animator.SetBool("ScissorOpen", false);
        }
        public void OpenScissor()
        {
            animator.SetBool("ScissorOpen", true);
        }
        public void StartCut()
        {
            // isCut is set only at the end of the coroutine, so calling StartCut again within
            // those two seconds starts a second run.
            if (!isCut)
                StartCoroutine(EndCut());
        }
        IEnumerator EndCut()
        {
            animator.SetBool("ScissorOpen", true);
            yield return new WaitForSeconds(1);
            animator.SetBool("ScissorOpen", false);
            yield return new WaitForSeconds(1);
            // Activation runs before deactivation, so an object listed in both arrays ends up
            // inactive.
            ActiveObjects(true);
            InActiveObjects();
            transform.rotation = initRotation;
            isCut = true;
            EndAnimate();
        }
        void EndAnimate()
        {
            // EndAnimate is reached only after isCut is set, so this check passes on that path.
            if (isCut)
            {
                GetComponent<RepostionObject>().enabled = true;
                GetComponent<BoxCollider>().enabled = false;
            }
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
