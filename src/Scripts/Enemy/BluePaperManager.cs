/*
 * Makes a paper mix when it enters the trigger named evap. While SpatulaMixAnmation plays,
 * dragging, repositioning and drag rotation are suspended. EndMix restores them, counts the mix
 * and swaps in mat. The step completes when this paper and the one referenced by bluepaper both
 * count exactly one, so the second paper to finish its first mix triggers it.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
namespace Acidic_or_basic_properties_of_oxides_of_some_elements
{
    public class BluePaperManager : MonoBehaviour
    {
        DragGameObject dragGameObject;
        RepostionObject repostionObject;
        RotateWhenDrag rotateWhenDrag;
        SpatulaMixAnmation spatulaMixAnmation;
        public string evap;
        public MeshRenderer meshRenderer;
        public Material mat;
        public GameObject bluepaper;
        public int counter;
        public Button button;
        bool isActivated;

        void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            repostionObject = GetComponent<RepostionObject>();
            rotateWhenDrag = GetComponent<RotateWhenDrag>();
            spatulaMixAnmation = GetComponent<SpatulaMixAnmation>();

        }

        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(evap))
            {
                dragGameObject.blockDrag = true;
                repostionObject.activeRepostion = false;
                rotateWhenDrag.enabled = false;
                spatulaMixAnmation.PlayMixAnimation(EndMix);
            }
        }

        void EndMix()
        {
            counter++;
            dragGameObject.blockDrag = false;
            repostionObject.activeRepostion = true;
            rotateWhenDrag.enabled = true;
            ChangeColor();

            // The check needs an exact 1, so a second mix on either paper takes its counter to 2
            // and the step is not completed from here again.
            if(counter == 1 && bluepaper.GetComponent<BluePaperManager>().counter == 1)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        public void ChangeColor()
        {
            meshRenderer.material = mat;
        }

        public void MagChecker()
        {
            // The button is interactable only while isActivated is false.
            button.interactable = !isActivated;
        }
    }
}
