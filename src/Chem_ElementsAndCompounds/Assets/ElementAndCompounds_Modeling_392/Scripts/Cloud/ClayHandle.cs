/*
 * Lets the learner pull pieces of clay off a main lump onto a petri dish. Pressing this object
 * shows its mesh and shrinks mainObject step by step toward minMainScalePersentage of its original
 * scale. When it touches the collider named otherName, the next claysOnPetri piece appears, the
 * drag is released and further drags are blocked. SetCount displays how many pieces have been
 * placed.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using Template;

namespace ElementAndCompoundModelingAndCompound392
{
    public class ClayHandle : MonoBehaviour
    {
        public string otherName;
        public TextMeshProUGUI count;
        public GameObject mainObject;
        public GameObject[] claysOnPetri;
        /// <summary>
        /// Fraction of the original scale that mainObject keeps after the last piece is taken.
        /// </summary>
        public float minMainScalePersentage;
        public int stepIndexFirst, stepIndexSecound;
        private DragGameObject dragGameObject;
        private SkinnedMeshRenderer meshRenderer;
        Vector3 scale;
        private int currentIndx;


        private void Awake()
        {
            dragGameObject = GetComponent<DragGameObject>();
            meshRenderer = GetComponent<SkinnedMeshRenderer>();
            scale = mainObject.transform.localScale;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {
                meshRenderer.enabled = false;
                // currentIndx stops at claysOnPetri.Length, so extra drops show no new piece.
                if (currentIndx < claysOnPetri.Length)
                {
                    claysOnPetri[currentIndx].SetActive(true);
                }
                // Calls the drag component's release handler directly, so the clay is dropped as
                // soon as it reaches the dish.
                dragGameObject.OnMouseUp();
                if (currentIndx < claysOnPetri.Length)
                {
                    currentIndx++;
                }
                // Stays blocked until SingleClayHandle clears blockDrag.
                dragGameObject.blockDrag = true;
            }
        }

        private void OnMouseDown()
        {
            if (dragGameObject.blockDrag)
            {
                return;
            }
            if (currentIndx < claysOnPetri.Length)
            {
                meshRenderer.enabled = true;
                // Scales each axis to min + (pieces left after this one / total) × (1 − min) of
                // the original. Example: 4 pieces, min 0.2, original scale 1. The first press
                // (currentIndx 0) gives 0.2 + 3/4 × 0.8 = 0.8, and the fourth gives 0.2.
                mainObject.transform.DOScale(new Vector3(scale.x * minMainScalePersentage + ((claysOnPetri.Length - (currentIndx + 1)) / (float)claysOnPetri.Length * scale.x) * (1 - minMainScalePersentage),
                    scale.y * minMainScalePersentage + ((claysOnPetri.Length - (currentIndx + 1)) / (float)claysOnPetri.Length * scale.y) * (1 - minMainScalePersentage),
                    scale.z * minMainScalePersentage + ((claysOnPetri.Length - (currentIndx + 1)) / (float)claysOnPetri.Length * scale.z) * (1 - minMainScalePersentage)), 0.5f);
            }
        }


        private void OnMouseUp()
        {
            meshRenderer.enabled = false;
        }

        public void SetCount()
        {
            count.text = currentIndx.ToString();
        }

    }
}
