/*
 * Spins the object about its local Z axis while it is dragged to the right. On release it tweens
 * the object to the nearest of three fixed Z angles and sends a lens-switch event.
 */
using DG.Tweening;
using UnityEngine;

namespace CellDivision
{
public class DragToRotate : MonoBehaviour
{
    [Range(100,400)]
    public float rotationSpeed;
    private const string mouseX = "Mouse X";
    private void OnMouseDrag()
    {
        // Only positive Mouse X movement rotates, so dragging left leaves the object still.
        if (Input.GetAxis(mouseX) > 0)
        {
            transform.Rotate(0, 0, Input.GetAxis(mouseX) * rotationSpeed * Time.deltaTime, Space.Self);


        }
    }

    private void OnMouseUp()
    {
        transform.DOLocalRotate(new Vector3(0, 0, CloestValue(new int[] { 55, 180, 295 }, transform.rotation.eulerAngles.z)), 0.5f);
        transform.Rotate(0, 0, Input.GetAxis(mouseX) * rotationSpeed * Time.deltaTime, Space.Self);
        Template.XAPISender.instance.SendLRSEvent("Switch microscope Lens", Template.ADLVerbs.instance.Completed, string.Empty);

    }


    /// <summary>
    /// Returns the entry with the smallest absolute gap to target, keeping the first one on a tie,
    /// and does not wrap at 360. For z 350 the gaps to 55, 180 and 295 are 295, 170 and 55, so 295
    /// wins.
    /// </summary>
    float CloestValue(int[] values, float target)
    {
        float closestValue = 999;
        float closestValueDif = 999;
        foreach (int val in values)
        {
            float dif = Mathf.Abs(val - target);
            if(closestValueDif > dif)
            {
                closestValueDif = dif;
                closestValue = val;
            }
        }
        return closestValue;
    }
}
}
