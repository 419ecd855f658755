/*
 * Represents a par that changes colour when sanded and can tint an inner object over time.
 * ChangeColor, called by SandPaper, recolours the par's own renderer and sets sandPaperUsed, which
 * Pipe requires before accepting it.
 */
using DG.Tweening;
using UnityEngine;

namespace Replacment
{
    public class Pars : MonoBehaviour
    {
        [Header("particles Effect")]
        [Space]
        public float duration = 1;
        [HideInInspector]
        public bool sandPaperUsed = false;

        [SerializeField] Color colorInsidePipe;
        [SerializeField] Color colorOnSandpaper;
        [SerializeField] GameObject objectToChangeColor;
        Renderer currentRender;


        void Start()
        {
            // ChangeColor relies on this cached renderer, so it must not run before Start.
            currentRender = GetComponent<Renderer>();
        }

        public void ChangeColor()
        {
            currentRender.material.color = colorOnSandpaper;
            sandPaperUsed = true;
        }

        public void ChangeColorInsidePipe()
        {
            objectToChangeColor.SetActive(true);
            // DOTween fades the inner object's material to colorInsidePipe over duration seconds.
            objectToChangeColor.GetComponent<Renderer>().material.DOColor(colorInsidePipe, duration);
        }
    }
}
