/*
 * Tracks a checklist of named steps. AddStep marks any step whose name matches the given object,
 * ignoring case, and logs once all steps are counted. The first instance to wake becomes the
 * static access point.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
class step {
    public Transform transform;
    public string name;
    public bool isDone;
}
public class StepsValidation : MonoBehaviour
{
    [SerializeField] List<step> steps;

    /// <summary>
    /// The count is static, so it is shared by all instances and is never reset here.
    /// </summary>
    static int numberOfSteps;

    public static StepsValidation stepsValidation;
    void Awake()
    {
        if (stepsValidation == null)
        { stepsValidation = this; }
    }
    public void AddStep(GameObject gameObject)
    {
        if (gameObject == null)
            return;
        foreach (var item in steps)
        {
            // The isDone check keeps a step from being counted twice when the same object is
            // passed again.
            if (item.name.ToLower().Equals(gameObject.name.ToLower()) 
                && item.isDone == false)
            {
                item.isDone = true;
                numberOfSteps+=1;
            }

            if(numberOfSteps==steps.Count)
            {
                Debug.Log("Successfull Completed Steps");
            }
        }
    }
}
