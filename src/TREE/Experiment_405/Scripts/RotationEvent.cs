/*
 * Spins its object about its local up axis every frame while RotateNow is set, at speed degrees
 * per second; for example, a speed of 40 gives one full turn in 9 seconds.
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
    public class RotationEvent : MonoBehaviour
    {
        public GameObject sample;
        public Quaternion rotateValues;
        public float speed;
        bool rotateNow;
        public bool RotateNow { get => rotateNow; set => rotateNow = value; }
        void Update()
        {
            if(RotateNow)
            this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.up);
        }
    }
}
