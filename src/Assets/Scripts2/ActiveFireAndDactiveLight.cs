/*
 * ShowFire runs a timed sequence. It locks zoomout, then after 1.5 seconds shows fire and hides
 * fireLight, and after one more second unlocks zoomout.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ActiveFireAndDactiveLight : MonoBehaviour
{
    public GameObject fire;
    public GameObject fireLight;
    public Button zoomout;

    public void ShowFire()
    {
        StartCoroutine(EnableAfterDelay());
    }

    IEnumerator EnableAfterDelay()
    {
        zoomout.interactable = false;
        yield return new WaitForSeconds(1.5f); // waits 1.5 seconds

        fire.SetActive(true);
        fireLight.SetActive(false);

        yield return new WaitForSeconds(1f);

        zoomout.interactable = true;
    }
}
