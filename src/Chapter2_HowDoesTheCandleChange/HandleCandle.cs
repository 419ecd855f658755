/*
 * Lights the candle when the named object enters its trigger: it ends and blocks that object's
 * drag, shows the flame and timer panel, and starts the shared Timer. Once more than delay seconds
 * have elapsed on the Timer, it starts three FillingSolotion fills and moves the flame down
 * between flameStart and flameEnd in step with the candle's fill ratio.
 */
using UnityEngine;
using Template;
namespace HowDoesTheCandleChange543
{
    public class HandleCandle : MonoBehaviour
    {
        public string otherName;
        public GameObject timerPanel;
        public GameObject flame;
        public Transform flameStart, flameEnd;
        public FillingSolotion candleFillingSolotion;
        public FillingSolotion wax1FillingSolotion;
        public FillingSolotion wax2FillingSolotion;
        public float candleValue, wax1Value, wax2Value;
        public float delay;
        bool isDone;
        bool startMoving;
        bool isStartFilling;
        void Update()
        {
            // Elapsed time is taken as time minus timeRemaining; isStartFilling makes the fills
            // start only once.
            if (!isStartFilling && Timer.instance.time - Timer.instance.timeRemaining > delay)
            {
                isStartFilling = true;
                StartFilling();
            }
            if (startMoving)
            {
                // Movement stops once the candle reaches its full amount, leaving the flame at its
                // last position.
                if (candleFillingSolotion.currentFill < candleFillingSolotion.fullAmmountFill)
                {
                    // Flame y = start - (start - end) * fill/full; for example, start 1, end 0.2
                    // and fill 25 of 100 give 1 - 0.8 * 0.25 = 0.8.
                    flame.transform.localPosition = new Vector3(flame.transform.localPosition.x, flameStart.localPosition.y - ((flameStart.localPosition.y - flameEnd.localPosition.y) * (candleFillingSolotion.currentFill / candleFillingSolotion.fullAmmountFill)), flame.transform.localPosition.z);
                }
                else
                    startMoving = false;
            }
        }
        void OnTriggerEnter(Collider other)
        {
            if (other.name.Equals(otherName))
            {
                if (!isDone)
                {
                    isDone = true;
                    // Calls the drag's mouse-up handler before blocking further drags, so the
                    // object is released where it entered.
                    other.GetComponent<DragGameObject>().OnMouseUp();
                    other.GetComponent<DragGameObject>().blockDrag = true;
                    flame.SetActive(true);
                    timerPanel.SetActive(true);
                    Timer.instance.StartTimer();
                }
            }
        }

        void StartFilling()
        {
            candleFillingSolotion.Increase(candleValue);
            wax1FillingSolotion.Increase(wax1Value);
            wax2FillingSolotion.Increase(wax2Value);
            startMoving = true;
        }
    }
}
