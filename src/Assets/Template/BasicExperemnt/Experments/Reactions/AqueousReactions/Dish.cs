/*
 * Materiel is a serializable record of a material object, its name, its index and whether it was
 * added. Dish runs a two-stage mixing effect. StartMixing, accepted once, starts a 1.5 s
 * CorotinePause whose callback begins a blend-shape increase and rotation, then starts a 1.7 s
 * CorotinePause. That second pause stops the rotation, shows the timer panel and starts the timer.
 * While the timer runs, Update tints the material from its starting colour toward color.
 */
using UnityEngine;
using Template;

namespace AqueousReactions
{
    [System.Serializable]
    public class Materiel
    {
        public GameObject matriel;
        public string name;
        public int index;
        public bool addedToDish;
    }
    public class Dish : MonoBehaviour
    {
        public string otherName;
        public float blendLimit;
        public float timeStartEffect;
        public GameObject timerPanel;
        public RotateObject rotateObject;

        public SkinnedMeshRenderer skinnedMeshRenderer;
        public Renderer render;
        public Color color;

        private float value = 0f;

        Color initColor;

        public bool startIncrmentBlend;
        CorotinePause corotinePause;
        CorotinePause corotinePause1;
        public bool isEnd = false;
        void Start()
        {
            corotinePause = new CorotinePause(1.5f, () => StartFirstEffect());
            corotinePause1 = new CorotinePause(1.7f, () => StartSecoundEffect());
            corotinePause.StartEvents();
            corotinePause1.StartEvents();

            initColor = render.material.color;
        }
        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
            corotinePause1.OnDestroyEvents();
        }

        void Update()
        {
            if (Timer.instance.timerIsRunning)
            {
                // InverseLerp maps a remaining time of timeStartEffect to 0 and a remaining time
                // of 0 to 1. For example, timeStartEffect 60 with 30 s remaining gives the halfway
                // colour, and times above timeStartEffect keep the starting colour.
                render.material.color = Color.Lerp(initColor, color, Mathf.InverseLerp(timeStartEffect, 0, Timer.instance.timeRemaining));
            }
            if (startIncrmentBlend)
            {
                // Checked before adding 50 per second, so the weight can end up to one frame's
                // increment above blendLimit.
                if (value > blendLimit)
                {
                    return;
                }
                value += Time.deltaTime * 50;
                skinnedMeshRenderer.SetBlendShapeWeight(0, value);
            }
        }

        public void SkipToNext()
        {

            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
            ListInstructionsManager.instance.SetComplete();
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder1();
            }
        }
        public string GetName()
        {
            // Returns the GameObject's name, which Spoon compares with "Dish" and "Empty".
            return name;
        }
        public void StartMixing()
        {
            if (isEnd) return;
            isEnd = true;
            corotinePause.StartCorotinePause();
        }
        void StartFirstEffect()
        {
            startIncrmentBlend = true;
            rotateObject.shouldRotate = true;
            corotinePause1.StartCorotinePause();
        }
        void StartSecoundEffect()
        {
            rotateObject.shouldRotate = false;

            UIReferncePanels.instance.timerPanel.SetActive(true);

            Timer.instance.StartTimer();
        }
    }
}
