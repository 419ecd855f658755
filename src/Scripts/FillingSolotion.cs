/*
 * Animates a blend shape that shows a solution's fill level. Increase and Decrease set a target
 * and a direction, and Update moves currentFill toward that target at FillingSpeed units per
 * second. It writes the value to the mesh each frame until the target is reached. Start reads the
 * mesh's starting weight, so motion begins from what is already shown.
 */
using UnityEngine;

namespace Template
{
    public class FillingSolotion : MonoBehaviour
    {
        public SkinnedMeshRenderer fillSolotion;
        public int indexBlendshape;
        public bool shouldIncrease;
        public bool shouldDecrease;
        public float currentFill;
        public float fullAmmountFill;


        /// <summary>
        /// Blend shape weight units per second; at 5 with a 0.02 s frame, each frame moves 0.1, so
        /// going from 0 to 20 takes about 4 seconds.
        /// </summary>
        public float fillingSpeed = 5f;
        public float FillingSpeed
        {
            get { return fillingSpeed; }
            set { fillingSpeed = value; }
        }

        public float CurrentFill
        {
            get { return currentFill; }
            set { currentFill = value; }
        }
        public float FullAmmountFill
        {
            get { return fullAmmountFill; }
            set { fullAmmountFill = value; }
        }


        void Start()
        {
            currentFill = fillSolotion.GetBlendShapeWeight(indexBlendshape);
        }
        public void Increase(float ammount)
        {
            if (!fillSolotion.enabled)
                fillSolotion.enabled = true;

            shouldIncrease = true;
            shouldDecrease = false;
            fullAmmountFill = ammount;
        }
        public void Decrease()
        {
            shouldIncrease = false;
            shouldDecrease = true;
        }
        /// <summary>
        /// Decrease() without an amount keeps the previous target, and the overload that takes a
        /// speed changes FillingSpeed for later moves as well.
        /// </summary>
        public void Decrease(float ammount)
        {
            shouldIncrease = false;
            shouldDecrease = true;
            fullAmmountFill = ammount;
        }

        public void Decrease(float ammount, float fillingSpeed)
        {
            FillingSpeed = fillingSpeed;
            shouldIncrease = false;
            shouldDecrease = true;
            fullAmmountFill = ammount;
        }


        public void MovetoCurrentFill()
        {
            Debug.Log(currentFill);
            int index = 6;
            // Step progress is reported only at instruction 6, with fill above 125 and an
            // EventsManager present.
            if(currentFill > 125 && EventsManager.instance && index == ListInstructionsManager.instance.currentIndex)
            {
                EventsManager.instance.EventNextStepOrder3(index);
            }
        }


        void Update()
        {
            if (PauseManager.instance && PauseManager.instance.isPaused)
                return;
            if (shouldIncrease && !shouldDecrease)
            {
                currentFill += FillingSpeed * Time.deltaTime;
                fillSolotion.SetBlendShapeWeight(indexBlendshape, currentFill);
                // Checked after the write, so the final frame can pass the target by up to one
                // frame's step before stopping.
                if (currentFill >= fullAmmountFill)
                    shouldIncrease = false;
            }
            else if (shouldDecrease && !shouldIncrease)
            {
                currentFill -= FillingSpeed * Time.deltaTime;
                fillSolotion.SetBlendShapeWeight(indexBlendshape, currentFill);
                if (currentFill <= fullAmmountFill)
                    shouldDecrease = false;
            }
        }
    }
}
