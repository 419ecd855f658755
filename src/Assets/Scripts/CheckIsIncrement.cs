/*
 * IsDone sets the public isDone flag to true, and nothing here clears it.
 */
using UnityEngine;

public class CheckIsIncrement : MonoBehaviour
{
    public bool isDone;

   public void IsDone()
    {
        isDone = true;
    }
}
