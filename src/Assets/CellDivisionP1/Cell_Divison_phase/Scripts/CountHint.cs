/*
 * Shows countBubble and hides it again four seconds later, using a coroutine started by each
 * ActiveBubble call.
 */
using System.Collections;
using UnityEngine;

namespace CellDivision
{
public class CountHint : MonoBehaviour
{
    public GameObject countBubble;

    public void ActiveBubble()
    {
        countBubble.SetActive(true);
        StartCoroutine(InActiveBubble());
    }
    IEnumerator InActiveBubble()
    {
        yield return new WaitForSeconds(4);
        countBubble.SetActive(false);

    }
}
}
