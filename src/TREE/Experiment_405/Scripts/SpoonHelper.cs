/*
 * Per-spoon data read by CutSpoonEvent: the waypoints the cutter moves through, the parts to swap,
 * and the isCut flag.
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
    public class SpoonHelper : MonoBehaviour
    {
        public GameObject newPart;
        public GameObject oldPart;
        public Transform point1, point2;
        public bool isCut;
    }
}
