/*
 * Provides three one-second tweens. Two set a fixed world rotation and move to a fixed height; the
 * third returns to a fixed rotation and position.
 */
using DG.Tweening;
using UnityEngine;

public class SmoothRotate : MonoBehaviour
{
    public void Rotate180()
    {
        transform.DORotate(new Vector3(0, 180, 0), 1f).SetEase(Ease.InOutSine);
        transform.DOMoveY(0.84f, 1f).SetEase(Ease.InOutSine);
    }

    public void Rotate45()
    {
        transform.DORotate(new Vector3(0, 0, -45), 1f).SetEase(Ease.InOutSine);
        transform.DOMoveY(0.84f, 1f).SetEase(Ease.InOutSine);
    }

    public void ReturnTodefault()
    {
        transform.DORotate(new Vector3(90, 0, 0), 1f).SetEase(Ease.InOutSine);
        transform.DOMove(new Vector3(-1.4862f, 0.7917f, -2.3523f), 1f);
    }
}
