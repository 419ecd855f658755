/*
 * On touching the object named "ThefirstDetector", the cable end is parented to it and its
 * draggable is marked connected.
 */
using UnityEngine;

public class HitCable : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.name.Equals("ThefirstDetector"))
        {
            Debug.Log("Working!");
            transform.parent = other.gameObject.transform;
            this.GetComponent<Rope.MouseDraggable>().isConncted = true;
        }
    }
}
