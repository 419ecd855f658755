/*
 * While the left mouse button is held, rotates the object about Y by horizontal mouse motion. Once
 * the total turned reaches 360 degrees, it marks step 4 complete and stops responding.
 */
using UnityEngine;
using Template;
using TMPro;

public class RotateYOnly : MonoBehaviour
{
    public float speed = 5f;
    public StepsOrderTemplate stepsOrderManager;

    private float totalRotation = 0f;
    private bool completed = false;

    void Update()
    {
        if (completed)
            return;

        if (Input.GetMouseButton(0))
        {
            float yRotation = Input.GetAxis("Mouse X") * -speed;

            transform.Rotate(0, yRotation, 0);

            // Absolute values are summed, so turning back and forth also counts; for example,
            // speed 5 and mouse X of 2 gives 10 degrees a frame, finishing after 36 such frames.
            totalRotation += Mathf.Abs(yRotation);

            if (totalRotation >= 360f)
            {
                completed = true;
                stepsOrderManager.SetStepCompleted(4);
                Debug.Log("360 Rotation Done");
            }
        }
    }
}
