/*
 * Singleton, assigned in Start, that completes step 4 when every PotatoFixRotate in potatoFixes
 * has isAdded set. The count can match the length only on the last loop pass, so each call
 * completes at most once. An empty array never completes.
 */
using Template;
using UnityEngine;

namespace JO_StudyGlucose_232;

public class PotattoManager : MonoBehaviour
{
    public static PotattoManager instance;

    public PotatoFixRotate[] potatoFixes;

    private void Start()
    {
        instance = this;
    }

    public void AllhavePottato()
    {
        int addedCount = 0;
        for (int i = 0; i < potatoFixes.Length; i++)
        {
            if (potatoFixes[i].isAdded)
            {
                addedCount++;
            }
            if (addedCount == potatoFixes.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted(4);
            }
        }
    }
}
