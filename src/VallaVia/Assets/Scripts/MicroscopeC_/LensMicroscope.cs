/*
 * Data for one lens: its sprite and video URL, plus the slide-breaking flag and table height.
 */
using UnityEngine;

namespace MicroScope
{
    public class LensMicroscope : MonoBehaviour
    {
        public Sprite sprite;
        public string video;
        public bool brokenLens;
        public float highTableBroken;
    }
}
