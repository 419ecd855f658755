/*
 * Holds one slide's lens content and, on SetData, hands it to the shared LensMicroScopeManager
 * instance according to the chosen screen type; it also swaps between intact and broken slide
 * objects.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
namespace MicroScope
{
    [System.Serializable]
    public class slide
    {
        public string name;
        public Sprite[] lensImg;
        public string[] video;
    }
    public class SlideData : MonoBehaviour
    {
        public MicroScreen microScreen;

        public slide slide;

        public bool isBroken;
        public GameObject mainSlide, brokenSlide, sample;

        /// <summary>
        /// The screen type is set before content is loaded; a MicroScreen value other than Image or
        /// Video only sets the type and loads nothing.
        /// </summary>
        public void SetData()
        {
            LensMicroScopeManager.instance.screenType = microScreen;
            switch (microScreen)
            {
                case MicroScreen.Image :
                    LensMicroScopeManager.instance.SetSpriteLens(slide.lensImg);
                    break;
                case MicroScreen.Video:
                    LensMicroScopeManager.instance.SetVideoLens(slide.video);
                    break;
            }
        }
        /// <summary>
        /// BrokenGlass and FixGlass are inverses, so after either call exactly one of mainSlide and
        /// brokenSlide is active.
        /// </summary>
        public void BrokenGlass()
        {
            mainSlide.SetActive(false);
            brokenSlide.SetActive(true);
        }
        public void FixGlass()
        {
            mainSlide.SetActive(true);
            brokenSlide.SetActive(false);
        }
    }
}
