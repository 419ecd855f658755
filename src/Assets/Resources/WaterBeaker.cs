/*
 * Handles another collider touching the beaker while it is being dragged during instruction 5. If
 * that collider has a BlendEffect that isn't filled yet, the water sound plays and the beaker is
 * locked in place by disabling repositioning and blocking drag.
 */
using UnityEngine;
using Template;
namespace ReactionsOfMetal
{
    public class WaterBeaker : MonoBehaviour
    {
        RepostionObject repostionObject;
        DragGameObject dragGameObject;
        AudioSource waterSound;
        void Awake()
        {
            repostionObject = GetComponent<RepostionObject>();
            dragGameObject = GetComponent<DragGameObject>();
            waterSound = GetComponent<AudioSource>();
        }



        public void DragWater(Collider other)
        {
            // If the current instruction isn't 5, or the beaker isn't being dragged, the call does
            // nothing.
            if (dragGameObject.isDraging && ListInstructionsManager.instance.currentIndex == 5)


            {

                BlendEffect blendEffect = other.GetComponent<BlendEffect>();
                if (blendEffect == null)
                {
                    return;
                }

                // A filled target is skipped, so the sound and the lock don't happen again on it.
                if (blendEffect.filled)
                {
                    return;
                }
                waterSound.Play();

                // Disabling repositioning keeps the beaker where it was dropped. Blocking drag
                // stops it from being moved away.
                repostionObject.enabled = false;
                dragGameObject.blockDrag = true;
            }
        }
    }
}
