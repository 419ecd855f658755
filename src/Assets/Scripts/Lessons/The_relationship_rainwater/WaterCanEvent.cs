/*
 * Plays the watering-can effects for a sand stage and a soil stage. SwitcherEvent reads the
 * current instruction index and starts the sand effect at 6 or the soil effect at 10; any other
 * index does nothing. Each stage has an end handler that stops the sound and particles, completes
 * the instruction and shows the next-step message. For sand, a coroutine waits for the top fill to
 * reach waterValueFill before it fills the layer underneath.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using UnityEngine;

namespace The_relationship_rainwater
{
public class WaterCanEvent : MonoBehaviour
{
    public ParticleSystem[] waterEffect;
    public AudioSource[] waterSoundEffect;
    public FillingSolotion waterFill;
    public FillingSolotion waterUnderFill;
    public FillingSolotion waterOnSoil;
    public Color sandColor;
    public Color soilColor;
    public GameObject sand;
    public GameObject soil;
    public float waterValueFill;
    public float waterUnderValueFill;

    private int index;

    #region  Switchers Working
    public void SwitcherEvent()
    {
        index = ListInstructionsManager.instance.currentIndex;
        switch (index) 
        {
            case 6: OnDragWaterEvent(); break;
            case 10: OnDragWaterOnSoilEvent(); break;
        }
    }

    #endregion

    #region Sand Actions
    public void OnDragWaterEvent()
    {
        waterSoundEffect[0].Play();
        // The loop variable shadows the array field. Each particle system gets a 0.33 s lifetime
        // before it plays.
        foreach (ParticleSystem waterEffect in waterEffect)
        {
            var main = waterEffect.main;
            main.startLifetime = 0.33f;
            waterEffect.Play();
        }
        waterFill.gameObject.SetActive(true);
        waterFill.Increase(waterValueFill);
        sand.GetComponent<Renderer>().material.DOColor(sandColor, 4f);
        StartCoroutine(AfterDrag());
    }
    /// <summary>
    /// Checks every frame until waterFill reaches waterValueFill. If the fill never gets there, the
    /// under-layer never starts.
    /// </summary>
    IEnumerator AfterDrag()
    {
        yield return new WaitUntil(() => waterFill.currentFill >= waterValueFill);
        waterUnderFill.gameObject.SetActive(true);
        waterUnderFill.Increase(waterUnderValueFill);
    }
    public void OnEndDragWaterEvent()
    {
        waterSoundEffect[0].Stop();
        foreach (ParticleSystem waterEffect in waterEffect)
        {
            waterEffect.Stop();
        }
        ListInstructionsManager.instance.SetComplete();
        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
        // Only the top fill is hidden; the under-layer started in AfterDrag stays visible.
        waterFill.gameObject.SetActive(false);
    }
    #endregion

    #region  Soil Actions
    public void OnDragWaterOnSoilEvent()
    {
        // Uses the second sound source, so waterSoundEffect needs at least two entries.
        waterSoundEffect[1].Play();
        foreach (ParticleSystem waterEffect in waterEffect)
        {
            var main = waterEffect.main;
            main.startLifetime = 0.25f;
            waterEffect.Play();
        }
        waterOnSoil.gameObject.SetActive(true);
        // The soil fill target is fixed at 10 rather than taken from the inspector, and the soil
        // colour fades over 20 s.
        waterOnSoil.Increase(10f);
        soil.GetComponent<Renderer>().material.DOColor(soilColor,20f);
    }
    public void OnEndDragWaterOnSoilEvent()
    {
        waterSoundEffect[1].Stop();
        foreach (ParticleSystem waterEffect in waterEffect)
        {
            waterEffect.Stop();
        }
        ListInstructionsManager.instance.SetComplete();
        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
    }
    #endregion

}
}
