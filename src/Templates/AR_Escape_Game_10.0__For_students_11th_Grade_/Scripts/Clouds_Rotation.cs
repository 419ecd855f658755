/*
 * Spins this object about its own up axis at Speed degrees per second.
 */
using UnityEngine;

public class Clouds_Rotation : MonoBehaviour
{
    public float Speed;
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * Speed);
    }
}
