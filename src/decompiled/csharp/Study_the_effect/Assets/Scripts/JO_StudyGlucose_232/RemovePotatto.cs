/*
 * Each UpdateFillValue call lowers the pipe's first blend shape weight by decreaseValue, for
 * example from 30 to 25 with the default of 5.
 */
using UnityEngine;

namespace JO_StudyGlucose_232;

public class RemovePotatto : MonoBehaviour
{
    public float decreaseValue = 5f;

    public SkinnedMeshRenderer pipeFill;

    private float currentfill;

    public void UpdateFillValue()
    {
        currentfill = pipeFill.GetBlendShapeWeight(0);
        currentfill -= decreaseValue;
        pipeFill.SetBlendShapeWeight(0, currentfill);
    }
}
