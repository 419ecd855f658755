/*
 * Links the scale to the potatoes. When objectsWeight raises weightAllEvent, every potato is
 * locked against dragging, and weightEvent unlocks them again. Both listeners are added in Awake.
 */
using CalculateWeight;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace JO_StudyGlucose_232;

public class CheckPotateWeight : MonoBehaviour
{
    public DragGameObject[] potatos;

    public ObjectsWeight objectsWeight;

    private void Awake()
    {
        objectsWeight.weightAllEvent.AddListener(BlockPotatos);
        objectsWeight.weightEvent.AddListener(UnBlockPotatos);
    }

    public void BlockPotatos()
    {
        foreach (DragGameObject potato in potatos)
        {
            potato.blockDrag = true;
        }
    }

    public void UnBlockPotatos()
    {
        foreach (DragGameObject potato in potatos)
        {
            potato.blockDrag = false;
        }
    }
}
