/*
 * Lets a draggable spoon take up a material and pour it into a collector. Touching an object with
 * MaterialType fills the spoon with the first matching solution. Touching the named collector
 * while full pours into the first matching, unfinished collector material, updates its done and
 * use counts, raises onOut with the solution colour and swaps the solution meshes. After a pour,
 * the spoon either plays the spatula mix animation, holding repositioning off until its callback,
 * or restores its drag state at once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace SpoonCollector
{
    [System.Serializable]
    public class SpoonsData
    {
        public string soulName;
        public GameObject soultionInSpoon;
        public GameObject soultionInCollector;
        public Collector collector;
    }

    public class Spoon : MonoBehaviour
    {
        public UnityEvent onMixed;
        public UnityEvent onFill;
        public UnityEvent<Color> onOut;
        public SpoonsData[] spoonsData;
        public string collectorNmae;
        [SerializeField]
        private ParticleSystem particleSoul;
        public bool isFull;
        public bool isAnimation;
        public bool isAnimationEveryOne;
        private CollectorMaterial[] collectorSoul;
        private Template.ClampDragObjects clampDragObjects;
        private Template.SpatulaMixAnmation spatulaMixAnmation;
        private Template.RepostionObject repostionObject;
        private Template.DragGameObject dragGameObject;
        StaticNotifyRule.StaticObject staticObject;

        void Awake()
        {
            clampDragObjects = GetComponent<Template.ClampDragObjects>();
            spatulaMixAnmation = GetComponent<Template.SpatulaMixAnmation>();
            repostionObject = GetComponent<Template.RepostionObject>();
            dragGameObject = GetComponent<Template.DragGameObject>();
            staticObject = GetComponent<StaticNotifyRule.StaticObject>();
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.GetComponent<MaterialType>())
            {
                foreach (SpoonsData data in spoonsData)
                {
                    // Matching is by the touched object's name; the first match fills the spoon
                    // and ends the loop, and a full spoon ignores further materials.
                    if (other.name.Equals(data.soulName) && !isFull)
                    {
                        data.soultionInSpoon.SetActive(true);
                        isFull = true;
                        onFill.Invoke();
                        break;
                    }
                }

            }
            else if (other.GetComponent<Collector>())
            {
                if (other.name.Equals(collectorNmae) && isFull)
                {
                    collectorSoul = other.GetComponent<Collector>().Materials;
                    int numSpoonSoul = spoonsData.Length;
                    int numCollectorSoul = collectorSoul.Length;
                    // isFull turns false on the first pour, which ends the outer loop, while break
                    // ends the inner one, so one contact pours at most once.
                    for (int j = 0; j < numSpoonSoul && isFull; j++)
                    {
                        for (int i = 0; i < numCollectorSoul; i++)
                        {
                            if (spoonsData[j].soulName == collectorSoul[i].nameSoul && !collectorSoul[i].isDone)
                            {
                                other.GetComponent<Collector>().currentIndex = i;
                                // A non-repeated material is done after one pour; a repeated one
                                // counts pours and is done when numUsed reaches maxNumUsed. With
                                // maxNumUsed 2, the second pour marks it done, and done materials
                                // no longer match.
                                if (!collectorSoul[i].isReapeted)
                                { collectorSoul[i].isDone = true; }
                                else if (collectorSoul[i].numUsed < collectorSoul[i].maxNumUsed)
                                {
                                    collectorSoul[i].numUsed++;
                                    if (collectorSoul[i].numUsed == collectorSoul[i].maxNumUsed)
                                    {
                                        collectorSoul[i].isDone = true;
                                    }
                                }
                                // Raised before the mix check below, so a Collector that listens
                                // to this spoon has already counted this pour when its numUsed is
                                // compared.
                                onOut.Invoke(spoonsData[j].soultionInSpoon.GetComponent<MeshRenderer>().material.color);
                                isFull = false;
                                spoonsData[j].soultionInSpoon.SetActive(false);
                                spoonsData[j].soultionInCollector.SetActive(true);
                                if (particleSoul)
                                    particleSoul.Play(true);
                                if (isAnimation)
                                {
                                    // With isAnimationEveryOne, every pour mixes; otherwise mixing
                                    // waits for the pour that brings this data's collector to its
                                    // maxNumUsed, e.g. the third pour when the cap is 3.
                                    if (spoonsData[j].collector.numUsed == spoonsData[j].collector.maxNumUsed && !isAnimationEveryOne)
                                    {
                                        StartMixing();
                                    }
                                    else if (isAnimationEveryOne)
                                    {
                                        StartMixing();
                                    }
                                }
                                else
                                {
                                    resetValues();
                                }
                                if (staticObject)
                                    staticObject.isDone = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Disables repositioning and drag clamping while the mix animation plays; AnimationEnd is
        /// passed as the callback that restores them.
        /// </summary>
        private void StartMixing()
        {
            repostionObject.enabled = false;
            if (clampDragObjects)
                clampDragObjects.enabled = false;
            if (spatulaMixAnmation)
                spatulaMixAnmation.PlayMixAnimation(AnimationEnd);
        }
        /// <summary>
        /// callback in SpatulaMixAnmation.cs script 
        /// </summary>
        void AnimationEnd()
        {
            resetValues();
            onMixed.Invoke();
        }
        /// <summary>
        /// Clears both drag flags and re-enables repositioning and clamping so the spoon can be
        /// dragged again.
        /// </summary>
        void resetValues()
        {
            dragGameObject.isDraging = false;
            dragGameObject.blockDrag = false;
            repostionObject.enabled = true;
            if (clampDragObjects)
                clampDragObjects.enabled = true;
        }
    }
}
