/*
 * Mirrors the manager's current lens onto a second screen, making the same image-or-video choice
 * from LensMicroScopeManager.screenType. It redraws each time it is enabled and whenever its Next
 * is called. After the manager changes lens, this Next has to be called too, or the two screens
 * disagree. Awake starts the Ub blur once with an argument of 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Events;
using Krivodeling.UI.Effects;
namespace MicroScope
{
    public class LensMicrsoscopeUIMananager : MonoBehaviour
    {
        public Image image;
        public RawImage rawImage;
        public VideoPlayer videoURl;

        public UIBlur Ub, ubMicroScope;
        private bool setBlur;
        private void Awake()
        {
            Ub.BeginBlur(2);
        }
        private void OnEnable()
        {
            SetLens();
            setBlur = true;
        }
        public void SetLens()
        {
            switch (LensMicroScopeManager.instance.screenType)
            {
                case MicroScreen.Image :
                    image.enabled = true;
                    rawImage.enabled = false;
                    image.sprite = LensMicroScopeManager.instance.SpriteLens;
                    break;
                case MicroScreen.Video:
                    image.enabled = false;
                    rawImage.enabled = true;
                    videoURl.url = LensMicroScopeManager.instance.VideoLens;
                    break;
            }

        }
        public void Next()
        {
            SetLens();
        }
    }

}
