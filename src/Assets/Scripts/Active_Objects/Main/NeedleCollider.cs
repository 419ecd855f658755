/*
 * Counts needle punctures in a cup. An entry by the object named needleName counts only if the
 * needle has left the trigger since the last counted entry. Each counted hole swaps in the next
 * texture, plays the needle's sound, fills the cup's highlight and reports to CupManager. After
 * numberOfHoles holes, finishMakingHoles is set and further entries are ignored.
 */
using Template;
using UnityEngine;

namespace Competitive
{
    public class NeedleCollider : MonoBehaviour
    {
        [SerializeField]
        private string needleName;

        [SerializeField]
        private Texture2D[] texture;

        [SerializeField]
        private Renderer renderer;

        [SerializeField]
        private int numberOfHoles = 3;
        [SerializeField]
        private GameObject cup;
        /// <summary>
        /// Starts true so the first entry counts.
        /// </summary>
        private bool needleExit = true;
        private bool needleIn;
        public bool finishMakingHoles;
        private int index;
        private void OnTriggerEnter(Collider other)
        {
            // Runs for any entering collider, before the name check.
            InteractionTools.instance.ActiveAll();
            if (!other.name.Equals(needleName))
            {
                return;
            }

            if (finishMakingHoles)
            {
                return;
            }
            if (needleExit)
            {
                needleIn = true;
                needleExit = false;
                // Textures stop changing once they run out, but holes are still counted.
                if (index < texture.Length)
                {
                    renderer.material.mainTexture = texture[index];
                    index++;
                    other.GetComponent<AudioSource>().Play();
                    cup.GetComponent<HighlightObject>().FillMaterial();
                }
                numberOfHoles--;
                // With 3 holes, three in-and-out cycles set finishMakingHoles.
                if (numberOfHoles == 0)
                {
                    finishMakingHoles = true;
                }
                CupManager.instance.FinishDeggingHole();
            }
        }
        private void OnTriggerExit(Collider other)
        {
            if (!other.name.Equals(needleName))
            {
                return;
            }
            if (needleIn)
            {
                needleExit = true;
            }
        }
    }
}
