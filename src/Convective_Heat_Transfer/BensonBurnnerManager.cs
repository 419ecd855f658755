/*
 * Drives a timed visual sequence. Each frame, DOThis compares Timer.instance.timeRemaining against
 * 300, 420 and 600, and on first reaching each one it swaps the active bubble object and calls the
 * matching DOFollowing method, which starts particles or sets animator flags on woodAfter. The
 * done flags keep each stage to a single run from Update, and the open flags inside the
 * DOFollowing methods guard them again if they are called directly. The stages are checked in
 * order, so if the timer passes several thresholds between frames they all fire in that one frame.
 * The clamp methods separately move a FillingSolotion toward 100 or back toward 0.
 */
using UnityEngine;
using Template;
namespace Convective_Heat_Transfer
{
    public class BensonBurnnerManager : MonoBehaviour
    {
        public GameObject steam;
        public GameObject bubble;
        public GameObject lightBubble;
        public GameObject midBubble;
        public GameObject woodBefore;
        public GameObject woodAfter;

        public FillingSolotion clamp; 
        
        bool open;
        bool open2;
        bool done;
        bool done2;
        bool done3;
        bool open3;
        bool clampopen;

        void Update()
        {
            DOThis();
        }
        public void DOThis()
        {
            // Stage one also swaps woodBefore for woodAfter, the object whose animator the later
            // stages drive.
            if (!done && Timer.instance.timeRemaining >= 300)
            {
                steam.SetActive(true);
                lightBubble.SetActive(true);
                woodBefore.SetActive(false);
                woodAfter.SetActive(true);
                DOFollowing(); done = true;
            }
            if (!done3 && Timer.instance.timeRemaining >= 420)
            {
                lightBubble.SetActive(false);
                midBubble.SetActive(true);
                DOFollowing3(); done3 = true;
            }
            if (!done2 && Timer.instance.timeRemaining >= 600)
            {
                midBubble.SetActive(false);
                bubble.SetActive(true);
                DOFollowing2(); done2 = true;
            }
        }
        public void DOFollowing()
        {
            if (!open)
            {
                steam.GetComponent<ParticleSystem>().Play();
                lightBubble.GetComponent<ParticleSystem>().Play();
                woodAfter.GetComponent<Animator>().Play(0);
                open = true;
            }
        }
        public void DOFollowing3()
        {
            if (!open3)
            {
                midBubble.GetComponent<ParticleSystem>().Play();
                woodAfter.GetComponent<Animator>().SetBool("MID", true);
                open3 = true;
            }
        }
        public void DOFollowing2()
        {
            if (!open2)
            {
                bubble.GetComponent<ParticleSystem>().Play();
                woodAfter.GetComponent<Animator>().SetBool("Speeded", true);
                open2 = true;
            }
        }



        /// <summary>
        /// This method only opens the clamp: a second call does nothing until ClampClose clears
        /// clampopen.
        /// </summary>
        public void ClampOpenClose()
        {
            if (!clampopen)
            {
                clamp.Increase(100);
                clampopen = true;
            }
        }

        public void ClampClose()
        {
            if (clampopen)
            {
                clamp.Decrease(0);
                clampopen=false;
            }
        }

    }
}
