/*
 * When this object's collider is clicked, the old ball is hidden and the new ball is shown.
 */
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class SwitchCottonBall : MonoBehaviour
    {
        public GameObject oldBall;

        public GameObject newBall;


        void OnMouseDown()
        {
            oldBall.SetActive(false);
            newBall.SetActive(true);
        }
    }
}
