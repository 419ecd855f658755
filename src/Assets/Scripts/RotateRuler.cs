/*
 * Tweens the local X rotation to targetX over duration seconds, keeping the current Y and Z
 * angles.
 */
using DG.Tweening;
using UnityEngine;

public class RotateRuler : MonoBehaviour
{
    [Header("Rotation")]
    public float targetX = 90f;
    public float duration = 1f;

    public void Rotate()
    {
        transform.DOLocalRotate(new Vector3(targetX, transform.localEulerAngles.y, transform.localEulerAngles.z), duration);
    }
}
