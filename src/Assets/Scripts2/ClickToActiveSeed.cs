/*
 * Clicking this object's collider shows targetObject for five seconds and then hides it. Each
 * click starts its own coroutine.
 */
using UnityEngine;
using System.Collections;

public class ClickToActiveSeed : MonoBehaviour
{
    public GameObject targetObject;

    void OnMouseDown()
    {
        StartCoroutine(ActivateTemporarily());
    }

    IEnumerator ActivateTemporarily()
    {
        targetObject.SetActive(true);

        yield return new WaitForSeconds(5f);

        targetObject.SetActive(false);
    }
}
