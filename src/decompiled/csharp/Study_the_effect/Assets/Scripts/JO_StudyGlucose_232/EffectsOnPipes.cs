/*
 * At instruction step 5, either language's timer button raises the pipe's liquid once by
 * updateValue and, if movingPotatto is set, slides the potato up over 20 seconds. After the first
 * press that has an effect, both buttons are hidden, and notEffected blocks any repeat.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace JO_StudyGlucose_232;

public class EffectsOnPipes : MonoBehaviour
{
    public Button timerButton;

    public Button timerButtonEN;

    public SkinnedMeshRenderer blend;

    public FillingSolotion pipeFill;

    public GameObject potate;

    public float updateValue;

    public bool movingPotatto;

    private float currentValue;

    private Transform init;

    private bool notEffected;

    private void Start()
    {
        init = potate.transform;
        timerButton.onClick.AddListener(EffectOnPipe);
        timerButtonEN.onClick.AddListener(EffectOnPipe);
    }

    private void EffectOnPipe()
    {
        if (ListInstructionsManager.instance.currentIndex == 5)
        {
            currentValue = pipeFill.fillSolotion.GetBlendShapeWeight(0);
            if (!notEffected)
            {
                timerButton.gameObject.SetActive(value: false);
                timerButtonEN.gameObject.SetActive(value: false);
                // Syncs the stored fill to the mesh's current weight, then passes that weight plus
                // updateValue to Increase, for example 40 + 10 = 50.
                pipeFill.currentFill = pipeFill.fillSolotion.GetBlendShapeWeight(0);
                currentValue += updateValue;
                pipeFill.Increase(currentValue);
                if (movingPotatto)
                {
                    // init is the potato's own Transform, so the target is 0.01 above its position
                    // at the moment of the press.
                    potate.transform.DOMoveY(init.position.y + 0.01f, 20f);
                }
                notEffected = true;
            }
        }
    }
}
