/*
 * Couples a weighing boat with the scale's ObjectsWeight during instruction steps 5, 7 and 8.
 * While the boat is filled, pressing the mouse on it sets the item weight to -0.5 and turns on
 * repositioning. Releasing the mouse, unless RotateToEmpty is mid-rotation, sets the item weight
 * to 17.01 while the boat is not yet emptied. Other code can call UpdateWeight to reset the
 * reading and set an exact item weight.
 */
using CalculateWeight;
using Template;
using UnityEngine;

namespace The_relationship_of_the_cooling;

public class WeightBoatManager : MonoBehaviour
{
    [SerializeField]
    private ObjectsWeight objectsWeight;

    private RotateToEmpty rotateToEmpty;

    private bool empty;

    private bool isFill;

    public GameObject deactivePownder;

    public GameObject powder;

    public GameObject powderInBoat;

    public string copperPowder;

    [SerializeField]
    private Vector3 powderScale;

    [SerializeField]
    private Vector3 powderInBoatScale;

    public bool Empty
    {
        get
        {
            return empty;
        }
        set
        {
            empty = value;
        }
    }

    public bool IsFill
    {
        get
        {
            return isFill;
        }
        set
        {
            isFill = value;
        }
    }

    private void Start()
    {
        rotateToEmpty = GetComponent<RotateToEmpty>();
    }

    private void OnMouseDown()
    {
        if (!IsFill)
        {
            return;
        }
        // This nested check accepts only steps 5, 7 and 8. For example, step 6 returns early.
        if (ListInstructionsManager.instance.currentIndex != 5)
        {
            int currentIndex = ListInstructionsManager.instance.currentIndex;
            if (currentIndex != 7 && currentIndex != 8)
            {
                return;
            }
        }
        objectsWeight.itemWeight = -0.5f;
        GetComponent<RepostionObject>().enabled = true;
    }

    public void UpdateWeight(float value)
    {
        Debug.Log("currentWeight " + objectsWeight.currentWeight);
        Debug.Log("itemWeight " + objectsWeight.itemWeight);
        // Clears the accumulated reading before setting the new item weight, then hides
        // deactivePownder.
        objectsWeight.currentWeight = 0f;
        objectsWeight.itemWeight = value;
        deactivePownder.SetActive(false);
    }

    private void OnMouseUp()
    {
        // Checked first, so a release during a rotation leaves the weight unchanged whatever the
        // step.
        if (rotateToEmpty.IsRotateNow)
        {
            return;
        }
        if (ListInstructionsManager.instance.currentIndex != 5)
        {
            int currentIndex = ListInstructionsManager.instance.currentIndex;
            if (currentIndex != 7 && currentIndex != 8)
            {
                return;
            }
        }
        // Both flags are needed: an emptied boat, or one never filled, keeps its current item
        // weight.
        if (!Empty && IsFill)
        {
            objectsWeight.itemWeight = 17.01f;
        }
    }
}
