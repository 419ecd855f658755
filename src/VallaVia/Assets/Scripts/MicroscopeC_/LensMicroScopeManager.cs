/*
 * Holds the microscope's lenses and shows the current one on a screen, either as a sprite in an
 * Image or as a video URL on a VideoPlayer drawn in a RawImage, as screenType selects. Awake
 * publishes the component as the static instance and draws the first lens, and other scripts then
 * drive it through LensMicroScopeManager.instance. Slides push their sprites or videos in through
 * SetSpriteLens and SetVideoLens, and Next and Previous cycle currentIndex. CheckBroken marks the
 * current slide broken when the table is raised too high under a lens flagged to break it.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Krivodeling.UI.Effects;
using UnityEngine.Video;

namespace MicroScope
{
    public class LensMicroScopeManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last manager to wake is the one used, and callers that run before
        /// then see null.
        /// </summary>
        public static LensMicroScopeManager instance;
        public LensMicroscope[] lensMicroscope;
        
        public GameObject tableMicroscope;
        public Image ScreenImg;
        public RawImage ScreenRawImg;
        public VideoPlayer screenVideo;
        /// <summary>
        /// Next and Previous keep this in range by wrapping, but SetImageLens and outside writers
        /// set it directly.
        /// </summary>
        public int currentIndex;
        public AudioSource source;
        public SlideData cuurentSlide;
        public MicroScreen screenType;
        /// <summary>
        /// Both accessors read the entry at currentIndex and throw if that index is outside the
        /// array.
        /// </summary>
        public Sprite SpriteLens { get { return lensMicroscope[currentIndex].sprite; } }
        public string VideoLens { get { return lensMicroscope[currentIndex].video; } }

        public UnityEvent broken;
        public BlurImage blurImage;
        public UIBlur uIBlur,worldCanves;
        private void Awake()
        {
            instance = this;
            SwitchLens();
        }
         /// <summary>
         /// Shows the entry at currentIndex in the screenType mode and enables only that mode's
         /// component; the null check on the other mode's component lets a scene leave that
         /// component out.
         /// </summary>
         public void SwitchLens()
        {
           
            switch (screenType)
            {
                case MicroScreen.Image:
                    ScreenImg.enabled = true;
                    if (ScreenRawImg)
                    {
                        ScreenRawImg.enabled = false;
                    }
                    ScreenImg.sprite = lensMicroscope[currentIndex].sprite;
                    break;

                case MicroScreen.Video:
                    if (ScreenImg)
                    {
                        ScreenImg.enabled = false;
                    }
                    ScreenRawImg.enabled = true;
                    // An empty video string clears the render texture and stops playback instead
                    // of setting a URL, so a lens with no video shows nothing.
                    if (lensMicroscope[currentIndex].video!=string.Empty)
                    {
                        screenVideo.url = lensMicroscope[currentIndex].video;
                    }
                    else
                    {
                        screenVideo.targetTexture.Release();
                        screenVideo.Stop();
                    }
                    break;
            }
           
        }
        /// <summary>
        /// Sets the index and swaps the shown content but does not toggle the Image and RawImage as
        /// SwitchLens does; in video mode an empty entry leaves the previous URL in place.
        /// </summary>
        public void SetImageLens(int spriteIndex)
        {
           
            currentIndex = spriteIndex;

            switch (screenType)
            {
                case MicroScreen.Image:
                    ScreenImg.sprite = lensMicroscope[spriteIndex].sprite;
                    break;

                case MicroScreen.Video:
                    if (lensMicroscope[spriteIndex].video !=string.Empty)
                    {
                        screenVideo.url = lensMicroscope[spriteIndex].video;
                    }
                    break;
            }
        }
        /// <summary>
        /// Copies sprites into the first lens.Length entries and leaves later entries as they were,
        /// then redraws; an array longer than lensMicroscope throws.
        /// </summary>
        public void SetSpriteLens(Sprite[] lens)
        {
            for (int i = 0; i < lens.Length; i++)
            {
                lensMicroscope[i].sprite = lens[i];
                
            }
            SwitchLens();
        }
        /// <summary>
        /// Each non-empty URL is set and played at once as the loop runs, and the closing
        /// SwitchLens then points the player at the entry for currentIndex.
        /// </summary>
        public void SetVideoLens(string[] lens)
        {
            for (int i = 0; i < lens.Length; i++)
            {
                lensMicroscope[i].video = lens[i];
                print(currentIndex);
                
                if (lensMicroscope[i].video !=string.Empty)
                {
                   
                    screenVideo.playOnAwake = true;
                    screenVideo.url = lensMicroscope[i].video;
                    screenVideo.Play();
                }
                else
                {
                    screenVideo.targetTexture.Release();
                    screenVideo.Stop();
                }
            }
            SwitchLens();
        }
        /// <summary>
        /// Both blurs always move together by 0.2, and DecreaseBlur takes the same amount off.
        /// </summary>
        public void IncreasBlur()
        {
            uIBlur.Multiplier += 0.2f;
            worldCanves.Multiplier += 0.2f;
        }
        public void DecreaseBlur()
        {
            uIBlur.Multiplier -= 0.2f;
            worldCanves.Multiplier -= 0.2f;
        }
        /// <summary>
        /// In image mode this drops the sprite. In video mode it hides the RawImage, clears
        /// playOnAwake and stops the player.
        /// </summary>
        public void ResetImage()
        {
            switch (screenType)
            {
                case MicroScreen.Image:
                    ScreenImg.sprite = null;
                    break;

                case MicroScreen.Video:
                    ScreenRawImg.enabled = false;
                    screenVideo.playOnAwake = false;
                    screenVideo.targetTexture.Release();
                    screenVideo.Stop();
                    break;
            }
        }
        /// <summary>
        /// Wraps like Previous: with 4 lenses, index 3 becomes 0. After redrawing, the new index
        /// picks the blur change: landing on 0 or 1 lowers both blurs by 0.2, 2 or 3 raises them,
        /// and any higher index leaves them as they are. Previous changes no blur.
        /// </summary>
        public void Next()
        {
            currentIndex++;
            currentIndex %= lensMicroscope.Length;
            SwitchLens();
            switch (currentIndex)
            {
                default :
                    break;
                case 0:
                    DecreaseBlur();
                    break;
                case 1:
                    DecreaseBlur();
                    break;
                case 2:
                    IncreasBlur();
                    break;
                case 3:
                    IncreasBlur();
                    break;
            }
        }
        public void Previous()
        {
            currentIndex--;
            // Adding the length before the modulo keeps the result non-negative: with 4 lenses,
            // index 0 becomes -1, then (-1 + 4) % 4 = 3.
            currentIndex = (currentIndex + lensMicroscope.Length) % lensMicroscope.Length;
            SwitchLens();
        }

        /// <summary>
        /// Returns true at most once per slide. The slide must exist and not be broken yet, the
        /// current lens must be flagged brokenLens, and the table's local y must reach that lens's
        /// highTableBroken. A true result also sets isBroken, so later checks return false.
        /// </summary>
        public bool ShouldBroken()
        {
            if (!cuurentSlide)
                return false;
            if (lensMicroscope[currentIndex].brokenLens && !cuurentSlide.isBroken && tableMicroscope.transform.localPosition.y >= lensMicroscope[currentIndex].highTableBroken)
            {
                cuurentSlide.isBroken = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// On the check that breaks the slide, this plays the sound, swaps the slide to its broken
        /// model and raises the broken event.
        /// </summary>
        public void CheckBroken()
        {
            if (ShouldBroken())
            {
                source.Play();
                cuurentSlide.BrokenGlass();
                broken.Invoke();
            }
        }
    }
}
