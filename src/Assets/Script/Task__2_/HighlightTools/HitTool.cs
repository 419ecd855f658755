/*
 * Makes a tool flicker toward a highlight color with DOTween so it can be pointed out to the user,
 * and lets a mouse press on the tool pause the Helper's hints. Start caches every child
 * MeshRenderer and its starting material color. StopFlicker uses those cached colors to restore
 * the meshes.
 */
using UnityEngine;
using DG.Tweening;
namespace HighlightTool
{
    public class HitTool : MonoBehaviour
    {
        /// <summary>
        /// Cleared by Helper.ResetToolForCurrentStep.
        /// </summary>
        [HideInInspector]
        public  bool stepCompeleted;

        [SerializeField]
        [Space]
        private float duration = 1;

        [SerializeField]
        private Color colorToChangeTo;

        MeshRenderer[] mesh;

        Color[] initColor;

        /// <summary>
        /// False while the mouse is held on this tool; a hint requested then stops the flicker
        /// instead of starting it.
        /// </summary>
        bool canPlayFlicker = true;


        Sequence sequence;


        void Start()
        {
            Init();
        }

        void Init()
        {
            mesh = GetComponentsInChildren<MeshRenderer>();

            initColor = new Color[mesh.Length];

            for (int i = 0; i < mesh.Length; i++)
            {
                initColor[i] = mesh[i].material.color;
            }
        }


        /// <summary>
        /// Pressing the tool stops Helper's hint coroutine and releasing it starts a new one, so
        /// hints pause while the tool is held.
        /// </summary>
        private void OnMouseDown()
        {
            canPlayFlicker = false;

            if (Helper.instance)
            {
                Helper.instance.StopHighlight();
            }
        }

        private void OnMouseUp()
        {
            canPlayFlicker = true;

            if (Helper.instance)
            {
                Helper.instance.StartHighlight();
            }
        }

        public void Hint(bool loopIt)
        {
            Flicker(loopIt);
        }

        public void StopHint()
        {
            StopFlicker();
        }

        void Flicker(bool loopIt)
        {
            if (!canPlayFlicker)
            {
                StopFlicker();
                return;
            }

            // Append queues the color tweens one after another, so with three meshes and a
            // duration of 1 a pass takes 3 seconds.
            sequence = DOTween.Sequence();

            Material mater = null;
            for (int i = 0; i < mesh.Length; i++)
            {
                mater = mesh[i].material;
                sequence.Append(mater.DOColor(colorToChangeTo, duration));
            }

            sequence.OnComplete(() =>
            {
                for (int i = 0; i < mesh.Length; i++)
                {
                    mater = mesh[i].material;
                    sequence.Append(mater.DOColor(initColor[i], duration));
                }

                return;
            });

            if (loopIt)
            {
                // A loop count of -1 repeats forever, so such a loop ends only when StopFlicker
                // kills the sequence.
                sequence.SetLoops(-1, LoopType.Restart);
            }
        }

        void StopFlicker()
        {
            for (int i = 0; i < mesh.Length; i++)
            {
                // Colors fade back to the cached starting values over 0.1 s, and Kill(false) stops
                // the sequence without jumping to its end.
                mesh[i].material.DOColor(initColor[i], 0.1f);
            }

            sequence.Kill(false);
        }

    }
}
