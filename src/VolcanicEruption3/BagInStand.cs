/*
 * Completes the current step when the object named pencilName enters this trigger. It hides the
 * hint sprite, swaps activeObject and inActiveObject, locks the pencil's drag, and plays
 * soundEmpty after delaySoud through a CorotinePause. isActive makes the trigger act only once. It
 * is never reset, so re-enabling shows the sprite and unlocks the pencil but does not re-arm the
 * trigger.
 */
namespace VolcanicEruption3
{
    using Template;
    using UnityEngine;

    public class BagInStand : MonoBehaviour
    {
        public float delaySoud;
        public string pencilName;
        public AudioSource soundEmpty;
        public BoxCollider pencilCollider;
        private CorotinePause corotinePause;
        private bool isActive = false;
        public GameObject activeObject;
        public GameObject inActiveObject;
        public GameObject sprite;

        private void Start()
        {
            // The pause is created in Start, so it exists only after the first frame. Its events
            // are released in OnDestroy.
            corotinePause = new CorotinePause(delaySoud, () => { soundEmpty.Play(); });
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(pencilName) && !isActive)
            {
                isActive = true;
                sprite.SetActive(false);
                activeObject.SetActive(true);
                inActiveObject.SetActive(false);
                corotinePause.StartCorotinePause();
                other.GetComponent<DragGameObject>().blockDrag = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        /// <summary>
        /// OnEnable runs before Start, so pencilCollider must already be assigned and must carry a
        /// DragGameObject.
        /// </summary>
        private void OnEnable()
        {
            sprite.SetActive(true);
            pencilCollider.GetComponent<DragGameObject>().blockDrag = false;
        }

    }
}
