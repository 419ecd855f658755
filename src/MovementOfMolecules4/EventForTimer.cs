/*
 * When first enabled, shows a robot message, starts the shared Timer and begins fading two skinned
 * meshes. Each frame, Update lowers the material alpha of each mesh until it is no longer above
 * endColor.a, and each mesh has its own speed. Both rates are multiplied by
 * Timer.instance.quickTime, so a faster timer also speeds up the fade. When the timer raises
 * endTime, the current step recorded in this object's StepDataArray is reported complete and
 * marked as ended.
 */
namespace MovementOfMolecules4
{
    using Template;
    using UnityEngine;

    public class EventForTimer : MonoBehaviour
    {
        [SerializeField] private SkinnedMeshRenderer skinnedMeshRenderer;
        [SerializeField] private SkinnedMeshRenderer skinnedMeshRendererSecound;
        [SerializeField] private Color endColor;
        [SerializeField] private float speedChanging;
        [SerializeField] private float speedChangingSecound;
        private StepDataArray stepDataArray;
        private bool runTimer;
        private bool isChangingFirst;
        private bool isChangingSecound;

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
        }

        private void Update()
        {
            if (isChangingFirst)
            {
                // Reading .material gives this renderer its own material instance, so the fade
                // does not change other renderers that share the material asset.
                Color newColor = skinnedMeshRenderer.material.color;
                if (endColor.a < skinnedMeshRenderer.material.color.a)
                {
                    // Example: speedChanging 0.5, quickTime 2 and 60 fps lower alpha by about
                    // 0.0167 per frame, so a fade from 1 to 0 takes about one second.
                    newColor.a -= Time.deltaTime * speedChanging * Timer.instance.quickTime;
                    skinnedMeshRenderer.material.color = newColor;
                }
                else
                {
                    // The flag stays off from here on, so this mesh is not faded again unless
                    // OnEnable sets it.
                    isChangingFirst = false;
                }
            }
            if (isChangingSecound)
            {
                Color newColor = skinnedMeshRendererSecound.material.color;
                if (endColor.a < skinnedMeshRendererSecound.material.color.a)
                {
                    newColor.a -= Time.deltaTime * speedChangingSecound * Timer.instance.quickTime;
                    skinnedMeshRendererSecound.material.color = newColor;
                }
                else
                {
                    isChangingSecound = false;
                }
            }
        }

        private void OnEnable()
        {
            // runTimer keeps later re-enables from restarting the timer or adding a second endTime
            // listener.
            if (!runTimer)
            {
                runTimer = true;
                MessageRobot.instance.ShowTextMessageWith("TimerSpeedText", false, 0.2f);
                Timer.instance.StartTimer();
                Timer.instance.endTime.AddListener(NextStep);
                isChangingFirst = true;
                isChangingSecound = true;
            }
        }

        private void NextStep()
        {
            StepData stepData = stepDataArray.GetStepData();
            StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
            // Marking isEnd makes the next GetStepData call move to the following entry.
            stepDataArray.GetStepData().isEnd = true;
        }
    }
}
