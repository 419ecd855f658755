/*
 * Holds the objects for one laser setup: a move point, paperRep, a return position, laser objects
 * and a done event. SetPaperPosBack tweens paperRep to paperPosBack over one second.
 */
using UnityEngine;
using Template;
using DG.Tweening;

namespace RefractionOfLightInsideGlass397
{
    [System.Serializable]
    public class LaserRule
    {
        public Transform movePoint;
        public Transform paperRep;
        public Transform paperPosBack;
        public GameObject[] leasers;
        public UnityEngine.Events.UnityEvent done;
        public void SetPaperPosBack()
        {
           paperRep.DOMove(paperPosBack.position, 1f);
        }
    }
}
