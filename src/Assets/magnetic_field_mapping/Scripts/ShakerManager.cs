/*
 * Drives the shaker animation, iron-filing particles, result images, paper and camera focus, each
 * gated on the instruction list's current index. The public methods start the shaker and complete
 * instructions 4 and 10, focus the camera, and handle the paper at instruction 9. The private
 * methods each toggle one animator bool, particle system or image. Counter completes a step once
 * two compass events have arrived.
 */
using UnityEngine;
using Template;

namespace magnetic_field_mapping
{
    public class ShakerManager : MonoBehaviour
    {
        Animator anim;
        public ParticleSystem ironDrop;
        public ParticleSystem ironDrop2;
        public GameObject straightMagImage;
        public GameObject LineMagImage;
        public int Counter;
        public FillingSolotion paperFill;
        public GameObject paperEmptyImage;
        public BottleCap1 bottleCap;
        public RotateToEmpty rotateTo;
        public GameObject uMagImage;
        public Camera mainCam;
        public GameObject canvas;
        public GameObject paper;
        bool paperBlocked;
        bool isPlaced;

        void Start()
        {
            anim = GetComponent<Animator>();
        }
        public void AnimPlay(string animName)
        {
            // Enables the Animator before setting the bool, so the bool takes effect even if the
            // Animator was switched off.
            if (ListInstructionsManager.instance.currentIndex == 4 || ListInstructionsManager.instance.currentIndex == 10)
            {
                anim.enabled = true;
                anim.SetBool(animName, true);
            }
        }
        public void NextPhase()
        {
            if (ListInstructionsManager.instance.currentIndex == 4 || ListInstructionsManager.instance.currentIndex == 10)
            {
                ListInstructionsManager.instance.SetComplete();
                MessageRobot.instance.ShowTextMessageWithShareDBWithSize("NotifyCanGoNext", false, 3f, MessageSize.Samll);
            }
        }
        public void CounterCompass()
        {
            // Completes the step only on exactly the second call; later calls push Counter past 2
            // and do nothing more.
            Counter++;
            if (Counter == 2)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
        public void PaperManager()
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                paperFill.Increase(100f);
                straightMagImage.SetActive(false);
                paperEmptyImage.SetActive(true);
                bottleCap.OpenCap(0);
                rotateTo.isFill = true;
            }
        }
        void StopAnimation()
        {
            anim.SetBool("Shake", false);
        }
        void StopAnimation2()
        {
            anim.SetBool("Umag", false);
        }
        void PlayPartickle()
        {
            ironDrop.Play();
        }
        void ImageEnable()
        {
            LineMagImage.SetActive(true);
        }
        void Image2()
        {
            LineMagImage.SetActive(false);
            straightMagImage.SetActive(true);
        }
        void playSeconedParticle()
        {
            ironDrop2.Play();
        }
        void SeconedImage()
        {
            uMagImage.SetActive(true);
        }
        public void CameraFocus()
        {
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                // Instruction 4 focuses target 0 and instruction 10 focuses target 1; any other
                // index leaves the camera alone.
                mainCam.GetComponent<CameraFucosOnObject>().FocusOn(0);
            }
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                mainCam.GetComponent<CameraFucosOnObject>().FocusOn(1);
            }
        }
        public void ActivateCanvas()
        {
            if (ListInstructionsManager.instance.currentIndex == 4)
            {
                canvas.SetActive(true);
            }
        }
        public void ActivePpaer()
        {
            // paperBlocked makes this one-shot: the paper is unlocked for dragging and
            // repositioning only the first time it runs at instruction 9.
            if (ListInstructionsManager.instance.currentIndex == 9 && !paperBlocked)
            {
                paper.GetComponent<DragGameObject>().blockDrag = false;
                paper.GetComponent<RepostionObject>().activeRepostion = true;
                paperBlocked = true;
            }
        }
        public void IsPlaced()
        {
            // Does nothing until ActivateIsPlaced has set the flag. After that, each call disables
            // the paper's BoxCollider.
            if (isPlaced)
            {
                paper.GetComponent<BoxCollider>().enabled = false;
            }
        }
        public void ActivateIsPlaced()
        {
            isPlaced = true;
        }
        public void ChangeTransparent()
        {
            if (ListInstructionsManager.instance.currentIndex == 9)
            {
                // 3000 is Unity's Transparent queue. At any other instruction the paper goes to
                // 2999, just ahead of that queue.
                paper.GetComponent<Renderer>().material.renderQueue = 3000;
                return;
            }
            paper.GetComponent<Renderer>().material.renderQueue = 2999;
        }
    }
}
