/*
 * Grows the splash object to a fixed size over three seconds, to show water landing.
 */
using DG.Tweening;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class WashBottle :MonoBehaviour
    {
        public GameObject splash;
        public void DropWater()
        {
            splash.transform.DOScale(new Vector3(.18f, .35f, .28f), 3);
        }
    }
}
