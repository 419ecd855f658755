/*
 * Holds scene-level checks and tweens for the earthworm setup. One check completes a step when the
 * first two FixObject entries report isFixed. Another completes step 10 when every worm object is
 * active, and also hides the counter object. The transform helpers tween the lid into place and
 * move groups by reparenting them under a parent, then moving or rotating that parent.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace EarthwormSaveItsLife_JO_334
{
    public class ToolsManager : MonoBehaviour
    {
        [SerializeField] private FixObject[] fix;
        [SerializeField] GameObject[] worms;
        [SerializeField] Transform lidTargetTransform;
        [SerializeField] Transform tapeTargetTransform;
        [SerializeField] GameObject tapeParent;
        [SerializeField] GameObject lid;
        [SerializeField] GameObject[] tape;
        
        [SerializeField] GameObject parent;
        [SerializeField] GameObject counter;
        [SerializeField] GameObject[] children;
        [SerializeField] Quaternion parentTransform;

        public void CheckTapeFixEnd()
        {
            // Only the first two entries are checked, so the array needs at least two.
            if (fix[0].isFixed && fix[1].isFixed)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void CheckWormsActive()
        {
            // This local shadows the counter field, which is reached below through this.counter.
            int counter = 0;
            foreach (GameObject item in worms)
            {
                if (item.activeSelf)
                {
                    counter++;
                }
            }

            // An empty worms array also passes, since 0 equals its length.
            if (counter == worms.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(10);
                this.counter.SetActive(false);
            }
        }

        public void SetLidTransform()
        {
            lid.transform.DOLocalRotateQuaternion(lidTargetTransform.rotation, 0.2f);
            lid.transform.DOMove(lidTargetTransform.position, 0.2f);
        }

        public void SetTapeTransform()
        {
            foreach (GameObject item in tape)
            {
                item.transform.SetParent(tapeParent.transform);
            }

            tapeParent.transform.DOMove(tapeTargetTransform.position, 0.2f);
        }

        public void SetBlackPaperTransform()
        {
            // Call before MoveBlackPaper so the children follow the parent's rotation.
            foreach (GameObject item in children)
            {
                item.transform.SetParent(parent.transform);
            }
        }

        public void MoveBlackPaper()
        {
            parent.transform.DOLocalRotateQuaternion(parentTransform, 0.2f);
        }
    }
}
