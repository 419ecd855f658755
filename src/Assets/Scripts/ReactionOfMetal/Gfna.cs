/*
 * Counts spoon emptyings into the SimpleEmptySpoonItem on this object. When the count reaches its
 * emptyWithoutRules length, it releases that spoon, plays its mix animation and turns the target
 * renderer to materialFinal.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace ReactionOfMetal
{
    public class Gfna : MonoBehaviour
    {
        public SimpleSpoon[] spoons;
        public Material materialFinal;
        public MeshRenderer soulMaterial;

        SimpleEmptySpoonItem collector;
        bool isAddListener = false;

        void Awake()
        {
            collector = GetComponent<SimpleEmptySpoonItem>();
        }
        void Update()
        {
            // Listeners are added once, on the first Update rather than in Awake.
            if (!isAddListener)
            {
                isAddListener = true;
                foreach (var spoon in spoons)
                {
                    foreach (var item in spoon.otherFillValues)
                    {
                        // Each lambda captures its own spoon, so the spoon that emptied is the one
                        // released.
                        item.onEmpty.AddListener(() => { ChangeMaterialToFinal(spoon); });
                    }
                }
            }
        }

        private void ChangeMaterialToFinal(SimpleSpoon spoon)
        {
            collector.currentIndex++;
            // Example: with three emptyWithoutRules entries, the third emptying from any spoon
            // triggers this.
            if (collector.currentIndex == collector.emptyWithoutRules.Length)
            {
                spoon.GetComponent<DragGameObject>().OnMouseUp();
                spoon.GetComponent<RepostionObject>().activeRepostion = false;
                spoon.GetComponent<RotateWhenDrag>().enabled = false;
                spoon.GetComponent<SpatulaMixAnmation>().PlayMixAnimation();
                // The colour tween waits 2 seconds and lasts the mix animation's timeMove, while
                // the texture swap on the next line applies at once.
                soulMaterial.material.DOColor(materialFinal.color, spoon.GetComponent<SpatulaMixAnmation>().timeMove).SetDelay(2);
                soulMaterial.material.SetTexture("_MainTex", materialFinal.GetTexture("_MainTex"));
            }
        }
    }
}
