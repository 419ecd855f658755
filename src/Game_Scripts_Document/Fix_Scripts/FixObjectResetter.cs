using UnityEngine;

namespace Template
{
    public class FixObjectResetter : MonoBehaviour
{
    public FixObjectV1 target;

    /// <summary>
    /// Does nothing if target, its data, or the index is missing or out of range, so callers can
    /// pass unchecked indices.
    /// </summary>
    public void ResetOne(int index)
    {
        if (!target || target.fixObjectData == null) return;
        if (index < 0 || index >= target.fixObjectData.Length) return;

        // Clear fixed flag so slot can accept a new object
        target.fixObjectData[index].isFixed = false;

        // Re-enable dragging (your slot sets this false while filled)
        var drag = target.GetComponent<DragGameObject>();
        if (drag) drag.blockDrag = false;

        var rep = target.GetComponent<RepostionObject>();
        if (rep) rep.ActiveRepostion = true;
    }
}
}
