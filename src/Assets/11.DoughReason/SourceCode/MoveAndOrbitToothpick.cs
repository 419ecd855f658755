/*
 * On start, the object's local pose is saved and the object glides to a fixed local pose. It then
 * orbits a target transform for five seconds while turning to face it, and finally eases back to
 * the saved pose. The coroutine chain sets and clears the startOrbit flag, and Update orbits only
 * while that flag is set.
 */
using System.Collections;
using UnityEngine;
using Template;

public class MoveAndOrbitToothpick : MonoBehaviour
{
    [Header("Move Settings")]
    public float moveSpeed = 2f;

    [Header("Orbit Settings")]
    public Transform point;
    public float rotateSpeed = 50f;
    /// <summary>
    /// Set after the move-in ends and cleared when the return begins; Update does nothing while it
    /// is false.
    /// </summary>
    private bool startOrbit = false;
    private Vector3 startLocalPos;
    private Quaternion startLocalRot;

    private void Start()
    {
        // Saved before any movement so that ReturnToStart can restore this exact pose.
        startLocalPos = transform.localPosition;
        startLocalRot = transform.localRotation;
        StartCoroutine(MoveToStartPosition());
    }

    IEnumerator MoveToStartPosition()
    {
        Vector3 targetLocalPosition = new Vector3(-0.88f, 0, 0.075f);
        Quaternion targetLocalRotation = Quaternion.Euler(-90, 0, 0);
        
        // The loop stops once the object is within 0.02 units. The snap below then closes that gap
        // and finishes any rotation the Slerp easing left behind.
        while (Vector3.Distance(transform.localPosition, targetLocalPosition) > 0.02f)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetLocalPosition, moveSpeed * Time.deltaTime);
            transform.localRotation = Quaternion.Slerp(transform.localRotation, targetLocalRotation, moveSpeed * Time.deltaTime);
            yield return null;
        }

        transform.localPosition = targetLocalPosition;
        transform.localRotation = targetLocalRotation;
        startOrbit = true;
        yield return new WaitForSeconds(5f);
        StartCoroutine(ReturnToStart());
    }
    IEnumerator ReturnToStart()
    {
        startOrbit = false;

        float t = 0f;
        float duration = 0.5f;

        Vector3 currentPos = transform.localPosition;
        Quaternion currentRot = transform.localRotation;

        while (t < 1f)
        {
            // With a 0.5 s duration, each frame at 60 fps adds about 0.033 to t. Lerp clamps t
            // past 1, and the assignments after the loop land the pose exactly.
            t += Time.deltaTime / duration;
            transform.localPosition = Vector3.Lerp(currentPos, startLocalPos, t);
            transform.localRotation = Quaternion.Slerp(currentRot, startLocalRot, t);
            yield return null;
        }

        transform.localPosition = startLocalPos;
        transform.localRotation = startLocalRot;
    }

    private void Update()
    {

        if (!startOrbit) return;
        transform.RotateAround(point.position, Vector3.up, rotateSpeed * Time.deltaTime);

        Quaternion lookDirection = Quaternion.LookRotation(point.position - transform.position);
        Vector3 euler = lookDirection.eulerAngles;
        // Keeps the -90 degree X tilt from the move phase and takes only the yaw from the look
        // rotation, dropping its pitch.
        transform.rotation = Quaternion.Euler(-90f, euler.y, 0f);

    }
}
