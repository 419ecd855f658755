/*
 * Drives powder fill levels for a spoon transfer. Each DecreaseSacleInDish call lowers the dish
 * powder by the next value in powderScaleValues. IncreseSacleInDish raises the powder on the boat,
 * and UpdateWeight writes a weight to the scale's ObjectsWeight.
 */
using UnityEngine;

namespace The_relationship_of_the_cooling {
public class BigSpoonManager : MonoBehaviour
{
    public float[] powderScaleValues;
    int index =0;
    public Template.FillingSolotion PowderOnBoat;
    public Template.FillingSolotion powderInDish;
    public GameObject Boat;
    public GameObject ElectricScaler;
    Template.SimpleSpoon simpleSpoon;
    void Start()
    {
        simpleSpoon = GetComponent<Template.SimpleSpoon>();
    }

    public void DecreaseSacleInDish()
    {
        // Calls past the end of the array do nothing; for example, with three values the fourth
        // call is ignored.
        if (index< powderScaleValues.Length)
        {
            powderInDish.Decrease(powderScaleValues[index]);
            index++;
        }

    }
    public void IncreseSacleInDish(float powderValue)
    {
        PowderOnBoat.Increase(powderValue);

    }

    public void UpdateWeight(float weight) {

        ElectricScaler.GetComponent<CalculateWeight.ObjectsWeight>().itemWeight = weight;
    }
}
}
