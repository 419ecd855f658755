/*
 * Drives visual effects from the shared Timer while it runs, depending on the current instruction
 * step. On stepFirst, once the remaining time drops below timeStartSteam, it starts draining the
 * beaker and shows steam, keeping the drain speed proportional to the timer speed. On stepSecound
 * it grows the crystals from their starting scale toward scale as time elapses.
 */
using Template;
using UnityEngine;

namespace Crystalliztion;

public class TimerEvents : MonoBehaviour
{
    public int stepFirst;

    public int stepSecound;

    public float initSpeedFill;

    public float amountFill;

    public float timeStartSteam;

    public GameObject steam;

    public FillingSolotion beaker;

    public Transform crystals;

    public Vector3 scale;

    private Vector3 initScale;

    private bool isActive;

    private bool isSpeedChange;

    private float initSpeed;

    private void Start()
    {
        initScale = crystals.localScale;
        initSpeed = Timer.instance.quickTime;
    }

    private void Update()
    {
        if (!Timer.instance.timerIsRunning)
        {
            return;
        }
        if (Timer.instance.quickTime != initSpeed)
        {
            initSpeed = Timer.instance.quickTime;
            // Only the stepFirst branch clears this flag, so a speed change during another step
            // stays pending until stepFirst.
            isSpeedChange = true;
        }
        if (ListInstructionsManager.instance.currentIndex == stepFirst)
        {
            if (Timer.instance.timeRemaining < timeStartSteam && !isActive)
            {
                isActive = true;
                beaker.fillingSpeed = initSpeedFill * initSpeed;
                beaker.Decrease(amountFill);
                steam.SetActive(value: true);
            }
            if (isSpeedChange)
            {
                isSpeedChange = false;
                beaker.fillingSpeed = initSpeedFill * initSpeed;
            }
        }
        else if (ListInstructionsManager.instance.currentIndex == stepSecound)
        {
            // Fraction of time elapsed: for example, 20 of 80 remaining gives 0.75.
            float progress = 1f - Timer.instance.timeRemaining / Timer.instance.time;
            crystals.localScale = Vector3.Lerp(initScale, scale, progress);
        }
    }
}
