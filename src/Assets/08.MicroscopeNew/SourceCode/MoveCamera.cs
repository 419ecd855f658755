/*
 * Flies the main camera through a list of waypoints after E is pressed. Each rule gives a point to
 * move to and a rotation rate applied while that leg is active. CheckPath resets the timer and
 * records the start and end of the leg. Update lerps along it and moves to the next rule when the
 * camera arrives.
 */
using UnityEngine;
using Template;

[System.Serializable]
public class MoveRule
{
    public Transform point;
    public Vector3 rotate;
    public float rotateSpeed;
}
public class MoveCamera : MonoBehaviour
{
    public MoveRule[] moveRules;

    public float MoveSpeed;
    public int count;

    private Vector3 startPos;
    private Vector3 currentPos;

    private Transform cameraTransform;

    private float Timer;
    bool start;
    // Start is called before the first frame update
    void Start()
    {
        cameraTransform = FPSManager.instance.mainCamera.transform;
    }

    void CheckPath()
    {
        Timer = 0;        
        startPos = cameraTransform.position;
        currentPos = moveRules[count].point.position;      
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetKeyDown(KeyCode.E))
        {
            start = true;
            // Pressing E restarts the path from index 1, not index 0.
            count = 1;
            CheckPath();
        }
        if (!start)
            return;
            // Rotation is added every frame while started, in degrees per second of rotate times
            // rotateSpeed. It continues after the last point is reached.
            FPSManager.instance.mainCamera.transform.eulerAngles += moveRules[count].rotate * moveRules[count].rotateSpeed
                                                * Time.deltaTime;
        Timer += Time.deltaTime * MoveSpeed;
        if (cameraTransform.position != currentPos)
        {
            // Timer grows by MoveSpeed per second, so a leg lasts 1/MoveSpeed seconds; for
            // example, MoveSpeed 0.5 gives 2 seconds. Lerp clamps at 1, so the camera lands
            // exactly on the point and the else branch runs.
            cameraTransform.position = Vector3.Lerp(startPos, currentPos, Timer);
        }
        else
        {
            // The counter stops at the last rule, so the camera stays on the final point.
            if (count < moveRules.Length-1)
            { count++; 
                CheckPath(); }
        }
    }
}
