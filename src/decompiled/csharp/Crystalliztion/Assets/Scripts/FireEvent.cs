/*
 * OffFire turns off the BunsenBurner's gas on this object and sets the shared timer speed back to
 * 1.
 */
using Template;
using UnityEngine;

namespace Crystalliztion;

public class FireEvent : MonoBehaviour
{
    private BunsenBurner bunsenBurner;

    private void Awake()
    {
        bunsenBurner = GetComponent<BunsenBurner>();
    }

    public void OffFire()
    {
        bunsenBurner.gazButton.isClicked = false;
        bunsenBurner.SwitchGaz();
        Timer.instance.quickTime = 1f;
    }
}
