/*
 * Moves a rock from the petri dish into the cup when RotateToEmpty begins pouring. Each RuleRock
 * is tied to one instruction step. Only the rules whose stepIndex matches the current instruction
 * index animate.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace HowDoesTheShapeOfRocksChange355
{
    public class RockEmpty : MonoBehaviour
    {
        [SerializeField] public RuleRock[] rules;
        private RotateToEmpty rotateToEmpty;
        private void Awake()
        {
            rotateToEmpty = GetComponent<RotateToEmpty>();
            // The subscription is made in Awake, so it is in place before any pour can start.
            rotateToEmpty.startFill.AddListener(StartEmpty);
        }

        private void StartEmpty()
        {
            foreach (RuleRock rule in rules)
            {
                if (ListInstructionsManager.instance.currentIndex == rule.stepIndex)
                {
                    // Tweens for 0.2s after a 0.2s delay, then swaps visibility so the rock in the
                    // cup takes the place of the moving one.
                    rule.rockInPetri.transform.DOMove(rule.rockInCop.transform.position, 0.2f).OnComplete(() =>
                    {
                        rule.rockInPetri.SetActive(false);
                        rule.rockInCop.SetActive(true);
                    }).SetDelay(0.2f);

                }
            }
        }
    }
}
