/*
 * Sets the particle system's simulation speed to the stored value whenever Speedup is called.
 */
using UnityEngine;

public class ChemicalReaction : MonoBehaviour
{
    public ParticleSystem ps;
    public float value=1f;
    public void Speedup()
    {
        var mainModule = ps.main;
        mainModule.simulationSpeed = value;
    }
}
