/*
 * Turns the lamp on once the beaker is fixed. It swaps the old glass for the new one, changes this
 * object's colour, shows the light, plays the sound and completes the current step. Until then
 * LightActive does nothing.
 */
using UnityEngine;
using Template;

namespace Vegetative_reproduction
{
public class LightEvent : MonoBehaviour
{
    public Checker checker;
    public GameObject lightGlassOld, lightGlass, light;
    public Material lightMaterial;
    AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }
    public void LightActive()
    {
        if (checker.BeakerFixed)
        {
            lightGlassOld.SetActive(false);
            lightGlass.SetActive(true);
            GetComponent<ChangeColorObject>().ChangeColor();
            light.SetActive(true);
            audioSource.Play();
            StepsOrderTemplate.instance.SetStepCompleted();
        }
    }
}
}
