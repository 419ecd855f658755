/*
 * Counts how many SolarFixed entries report FixSphere as set. The first time all of them do, it
 * waits 1.5 seconds and marks the current step completed on StepsOrderTemplate.instance. isDone
 * makes this happen at most once per component lifetime.
 */
using System.Collections;
using Template;
using UnityEngine;
using UnityEngine.Events;

public class ManageSpheres : MonoBehaviour
{
    [Header("Spheres")]
    public SolarFixed[] Spheres;
    private bool isDone = false;
    public void SpheresFixedFun()
    {
        int number = 0;

        for (int i = 0; i < Spheres.Length;i++)
        {
            if (Spheres[i].FixSphere == true)
            {
                number++;
                Debug.Log(Spheres[i].FixSphere.ToString()
                    + " " + number);
            }
        }
        if (number == Spheres.Length && isDone == false)
        {
            isDone = true;
            StartCoroutine(MoveTonextStep());
        }
    }
    IEnumerator MoveTonextStep()
    {
        yield return new WaitForSeconds(1.5f);
        StepsOrderTemplate.instance.SetStepCompleted();
    }
}
