/*
 * Loops the object back and forth along X with a DOTween sequence while it is enabled. It exposes
 * the last started instance statically.
 */
using UnityEngine;
using DG.Tweening;

public class ArrowMove : MonoBehaviour
{
    public static ArrowMove instance;
    public GameObject arrow;
    float posX = 0.02f;
    float time = 1f;

    void Start()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Tweens targeted at this component are killed first, so re-enabling does not stack
        // sequences.
        DOTween.Kill(this);
        DOTween.Sequence()
             .Append(transform.DOMoveX(transform.position.x + posX, time))
             .Append(transform.DOMoveX(transform.position.x - posX, time))
             .SetLoops(-1, LoopType.Yoyo).SetTarget(this);
    }

    public void DestroyArrow()
    {
        arrow.SetActive(false);
        // Passing true completes the killed tweens instead of leaving them mid-move.
        DOTween.Kill(this, true);
    }
}
