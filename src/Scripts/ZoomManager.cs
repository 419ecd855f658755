/*
 * Switches the microscope view when an objective collider named X4, X10 or X40 enters the trigger.
 * The current image fades out over 0.3 seconds and takes that objective's sprite, Zoom activates
 * only the matching scope object, and the image fades back in. X4 completes the step in
 * minZoomSetp and X40 the one in maxZoomSetp; X10 completes none.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CellDivision
{
    public class ZoomManager : MonoBehaviour
    {
        public Image curImage;
        public SetpData maxZoomSetp, minZoomSetp;

        private const string x4string = "X4";
        private const string x10string = "X10";
        private const string x40string = "X40";

        public GameObject x4Sco, x10Sco, x40Sco;
        public Sprite x4, x10, x40;
        private void OnTriggerEnter(Collider other)
        {
           
            if(other.name.CompareTo(x4string) == 0)
            {
                StepsOrderManager.instance.SetStepCompleted(minZoomSetp.index);
                // Resetting to opaque white makes each fade start from full alpha, even when an
                // earlier fade stopped partway.
                curImage.color = Color.white;
                curImage.DOFade(0, .3f)
                    .OnComplete(() => 
                    {
                        curImage.sprite = x4;
                        Zoom(x4Sco);
                        curImage.DOFade(1, .3f);
                    });
            }
            else if(other.name.CompareTo(x10string) == 0)
            {
                curImage.color = Color.white;
                curImage.DOFade(0, .3f)
                    .OnComplete(() =>
                    {
                        curImage.sprite = x10;
                        Zoom(x10Sco);
                        curImage.DOFade(1, .3f);
                    });
            }
            else if (other.name.CompareTo(x40string) == 0)
            {
                StepsOrderManager.instance.SetStepCompleted(maxZoomSetp.index);
                curImage.color = Color.white;
                curImage.DOFade(0, .3f)
                    .OnComplete(() =>
                    {
                        curImage.sprite = x40;
                        Zoom(x40Sco);
                        curImage.DOFade(1, .3f);
                    });
            }


        }
        void Zoom(GameObject Cur)
        {
            // Deactivating all three before activating the chosen one leaves exactly one scope
            // object visible.
            x4Sco.SetActive(false);
            x10Sco.SetActive(false);
            x40Sco.SetActive(false);
            Cur.SetActive(true);
        }
    }
}
