/*
 * Each FillingWater call decreases the beaker by the next beakerValue entry and increases the
 * graduated cylinder by graduateValue. Calls beyond beakerValue's length throw
 * IndexOutOfRangeException.
 */
using Template;
using UnityEngine;

namespace Study_the_effect;

public class FillTubes : MonoBehaviour
{
    public FillingSolotion waterBeaker;

    public FillingSolotion graduateCylinder;

    public float[] beakerValue;

    public float graduateValue;

    private int index;

    public void FillingWater()
    {
        waterBeaker.fillSolotion.GetBlendShapeWeight(0);
        waterBeaker.Decrease(beakerValue[index]);
        graduateCylinder.Increase(graduateValue);
        index++;
    }
}
