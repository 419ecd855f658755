/*
 * Holds three flags recording whether the holder, the carbon and the clip are present, each
 * exposed through a read-write property with no extra logic.
 */
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Template;
using UnityEngine.Video;
using UnityEngine;
namespace Water_energy
{
    public class ToolsChecker : MonoBehaviour
    {
        bool haveHolder;
        public bool HaveHolder
        {
            get
            {
                return haveHolder;
            }
            set
            {
                haveHolder = value;
            }
        }

        bool haveCarbon;
        public bool HaveCarbon { get => haveCarbon; set => haveCarbon = value; }

        bool haveClip;
        public bool HaveClip { get => haveClip; set => haveClip = value; }
    }
}
