using UnityEngine;
using Template;

public class EnabledRotate : MonoBehaviour
{
    RotateWhenDrag rotate;
    // Start is called before the first frame update
    void Start()
    {
        rotate = GetComponent<RotateWhenDrag>();
    }
    /// <summary>
    /// This turns RotateWhenDrag off. Start must have run first so that rotate is set.
    /// </summary>
    public void EnabledRot()
    {
        rotate.enabled = false;
    }
}
