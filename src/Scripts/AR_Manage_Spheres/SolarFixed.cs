/*
 * Holds one fixed flag for a sphere. FixedSphere sets it to true, and only the public setter can
 * set it back.
 */
using UnityEngine;

public class SolarFixed : MonoBehaviour
{
    bool fixSphere = false;
    public bool FixSphere
    {
        get => fixSphere;
        set => fixSphere = value;
    }
    public void FixedSphere()
    {
        FixSphere = true;
    }
}
