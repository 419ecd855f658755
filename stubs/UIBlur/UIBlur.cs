// Stand-in for the UIBlur asset (Krivodeling.UI.Effects.UIBlur): a UI component blurring what lies behind it.
// Nothing is drawn: it keeps its multiplier and, once BeginBlur is called, its blur grows to full at the speed
// asked for on the stand-in's clock.
using UnityEngine;

namespace Krivodeling.UI.Effects
{
    public class UIBlur : MonoBehaviour
    {
        [SerializeField] float multiplier = 1f;
        float blur;
        float blurSpeed;

        /// <summary>How strongly the full blur blurs; never below 0.</summary>
        public float Multiplier
        {
            get => multiplier;
            set => multiplier = Mathf.Max(0f, value);
        }

        public void BeginBlur(float speed)
        {
            blurSpeed = speed;
        }

        void Update()
        {
            blur = Mathf.MoveTowards(blur, 1f, blurSpeed * Time.deltaTime);
        }
    }
}
