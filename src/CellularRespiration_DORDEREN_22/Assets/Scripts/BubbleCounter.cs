/*
 * Counts bubbles while the shared Timer runs, shows the whole-number count in two text labels, and
 * tweens a water material's color as the count reaches set thresholds. Start caches the particle
 * system, quick-timer, renderer and text components from the assigned GameObjects. Update then
 * advances the count each frame and passes it to ChngeColor. TimeOver disables the component,
 * stops the particles and hides every panel.
 */
using Template;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.Events;
using Quiz;
namespace CellularRespiration_DORDEREN_22
{
    public class BubbleCounter : MonoBehaviour
    {
        ParticleSystem particle;
        TextMeshProUGUI textMesh;
        TextMeshProUGUI textMesh1;
        QuickTimer quickButton;
        Renderer renderer;
        public Color[] color;

        public GameObject waterBubble;
        public GameObject counterTextAR;
        public GameObject counterTextEN;
        public GameObject timeQuick;
        public GameObject waterBlend;
        public GameObject[] panels;

        public float timeBeforeSpeed;
        public float timeAfterSpeed;
        public float particleTime;
        public float count;
        public float bubbles;

        void Start()
        {
            particle = waterBubble.GetComponent<ParticleSystem>();
            quickButton = timeQuick.GetComponent<QuickTimer>();
            renderer = waterBlend.GetComponent<Renderer>();
            textMesh = counterTextAR.GetComponent<TextMeshProUGUI>();
            textMesh1 = counterTextEN.GetComponent<TextMeshProUGUI>();

        }
        public void Update()
        {
            // The count only advances while Timer.instance is running with time left, but the
            // labels below still refresh every frame.
            if (Timer.instance.timerIsRunning && Timer.instance.timeRemaining > 0)
            {
                // In quick mode the particles play at particleTime and the count gains
                // timeAfterSpeed on top of the base rate added below. For example, base 2 and
                // after 3 gives 5 per second.
                if (quickButton.timerIsQuick == true)
                {
                    particle.playbackSpeed = particleTime;
                    count += Time.deltaTime * timeAfterSpeed;
                }
                count += Time.deltaTime * timeBeforeSpeed;
                ChngeColor(count);
            }
            // The cast truncates, so a count of 49.9 shows 49.
            textMesh.text = ((int)count).ToString();
            textMesh1.text = ((int)count).ToString();
        }
        public void TimeOver()
        {
            // Disabling the component stops Update, which freezes both the count and the labels.
            this.enabled = false;
            particle.Stop();
            foreach (var item in panels)
            {
                item.SetActive(false);
            }

        }
        /// <summary>
        /// A tween starts only when the truncated count equals 50, 100, 150 or 200, using color[0]
        /// to color[3], so color needs at least four entries. Because this runs every frame, the
        /// tween is started again on each frame the value holds. A count that jumps past a
        /// threshold within one frame never matches it.
        /// </summary>
        private void ChngeColor(float counter)
        {
            switch ((int)counter)
            {
                case 50:
                    renderer.material.DOColor(color[0], 1f);
                    break;
                case 100:
                    renderer.material.DOColor(color[1], 1f);
                    break;
                case 150:
                    renderer.material.DOColor(color[2], 1f);
                    break;
                case 200:
                    renderer.material.DOColor(color[3], 1f);
                    break;
            }
           
        }
    }
}
