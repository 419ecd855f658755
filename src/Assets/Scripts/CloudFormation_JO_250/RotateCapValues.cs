/*
 * CloseJar uses DOTween to turn the cap to the point's Euler angles over two seconds.
 */
using UnityEngine;
using DG.Tweening;
using Template;
namespace CloudFormation_JO_250
{
    public class RotateCapValues : MonoBehaviour
    {
        public GameObject cap;
        public Transform point;

        public void CloseJar()
        {
            cap.transform.DORotate(point.eulerAngles, 2f);
        }
    }
}
