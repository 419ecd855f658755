/*
 * Turns this beaker into a reacted state after a delay once an object named otherName enters it.
 * The entry starts a CorotinePause of timeToStartTheBlend seconds. Its callback shows the residue
 * object, fades the material to brown over 0.5 s and hides every object in objects. Update then
 * raises blend shape 9 by icrmentValue per second until it reaches limit, doing nothing while the
 * game is paused.
 */
using UnityEngine;
using DG.Tweening;
using Template;

namespace AqueousReactions
{
    public class EmptyBeaker : MonoBehaviour
    {
        public string otherName;
        public float icrmentValue;
        public float limit;
        public float timeToStartTheBlend;
        public Color brown;
        public Renderer renderer;
        public SkinnedMeshRenderer skinnedMesh;
        public GameObject residnceObject;
        public GameObject[] objects;

        CorotinePause corotinePause;
        bool startIncrment = false;
        float currentValue = 0;

        void Start()
        {
            corotinePause = new CorotinePause(timeToStartTheBlend, () => StartTheBlendAfter());
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }
        void Update()
        {
            if (PauseManager.instance.isPaused)
            {
                return;
            }
            if (!startIncrment)
            {
                return;
            }

            // Checked before adding, so the last frame can take the weight slightly past limit.
            if (currentValue < limit)
            {
                skinnedMesh.gameObject.SetActive(true);
                currentValue += icrmentValue * Time.deltaTime;

                skinnedMesh.SetBlendShapeWeight(9, currentValue);
            }
        }

        void StartTheBlendAfter()
        {
            startIncrment = true;
            residnceObject.SetActive(true);
            ColorChanger();
        }
        void ColorChanger()
        {
            renderer.material.DOColor(brown, .5f);
            foreach (GameObject g in objects)
            {
                g.SetActive(false);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {
                corotinePause.StartCorotinePause();
            }
        }

    }
}
