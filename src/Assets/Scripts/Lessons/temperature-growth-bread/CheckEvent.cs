/*
 * On mouse release, invokes onMoseUp only while the first FixObjectV1 entry on this object is not
 * fixed.
 */
using UnityEngine;
using Template;

namespace temperature_growth_bread
{
public class CheckEvent : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent onMoseUp;

    private void OnMouseUp()
    {
        if(GetComponent<FixObjectV1>().fixObjectData[0].isFixed == false)
        {
            onMoseUp.Invoke();

        }
    }
}
}
