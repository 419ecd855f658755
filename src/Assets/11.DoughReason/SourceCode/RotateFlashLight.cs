/*
 * Snaps the flashlight to one fixed local pose. SetTransformdata applies it once, and
 * ActiveRotation makes Update apply it every frame from then on.
 */
using UnityEngine;

public class RotateFlashLight : MonoBehaviour
{
    public bool ActiveRotationbool = false;

    public void SetTransformdata()
    {
        
            transform.localPosition = new Vector3(-0.45f, 0.025f, -0.183f);
            transform.localRotation = Quaternion.Euler(10.251f, -19.639f, 27.735f);
        }

    void Update()
    {
        // Reapplying the pose each frame overrides any other movement of this transform once the
        // flag is on.
        if (ActiveRotationbool)
        {
            transform.localPosition = new Vector3(-0.45f, 0.025f, -0.183f);
            transform.localRotation = Quaternion.Euler(10.251f, -19.639f, 27.735f);
        }
    }

    public void ActiveRotation()
    {
        ActiveRotationbool = true;
    }
}
