/*
 * Scene-wide singleton that tracks completion across groups of tissues, bananas and bags. When
 * every banana is fixed, AllHaveBanana tells the user to close the tap and arms the tap key for
 * closing. When every bag is added, AllInCloset locks zoom, closes the door, completes step 15 and
 * unlocks the next day button through Buttons. The cheker flag stops AllInCloset from doing this
 * twice until ChangeThrowDays.ResetTools clears it.
 */
using Template;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class ExperimentManager : MonoBehaviour
    {
        public static ExperimentManager instance;

        public Tissue[] tissues;
        public CleanBanana[] bananas;
        public BagIndex[] bags;
        public ChangeThrowDays changeThrowDays;
        public GameObject door;

        public GameObject tapKey;


        /// <summary>
        /// Set after AllInCloset succeeds and cleared by ChangeThrowDays.ResetTools.
        /// </summary>
        public bool cheker;


        // Start is called before the first frame update
        void Start()
        {
            // Assigned in Start rather than Awake, so any code reading instance has to run after
            // this Start.
            instance = this;
        }

        public void AllHaveTissue()
        {
            int count = 0;
            for (int i = 0; i < tissues.Length; i++)
            {
                if (tissues[i].isAdded)
                {
                    count++;
                }
                // The check sits inside the loop, so it can only pass on the last element, and
                // only if every element was counted. For example, 3 added tissues reach count 3 at
                // i = 2.
                if (count == tissues.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();

                }

            }
        }


        public void AllHaveBanana()
        {
            int count = 0;
            for (int i = 0; i < bananas.Length; i++)
            {
                if (bananas[i].haveBanana)
                {
                    print("count : " + count);
                    count++;
                    print(" Banana counter " + count);

                }
                // As with tissues, this passes only on the last banana and only when every banana
                // has haveBanana set.
                if (count == bananas.Length)
                {
                    print("done");
                    MessageRobot.instance.ShowTextMessageWith(Constants.AlertCloseTap, false, 8f);
                    // With the collider enabled and isOpen set to true, the next click on the tap
                    // takes TapKey's closing branch.
                    tapKey.GetComponent<Collider>().enabled = true;
                    tapKey.GetComponent<TapKey>().isOpen = true;

                }

            }
        }



        public void AllInCloset()
        {
            if (!cheker)
            {


                // Any bag that hasn't been added ends the check early, leaving everything
                // unchanged.
                for (int i = 0; i < bags.Length; i++)
                {
                    if (!bags[i].isAdded)
                    {
                        return;
                    }
                }
                // Locks zoom and closes the door. ResetTools undoes both on the next day press.
                changeThrowDays.zoomIn.interactable = false;
                door.GetComponent<RotateObject>().ResetRotate();
                StepsOrderTemplate.instance.SetStepCompleted(15);
                cheker = true;

                Buttons();


            }

        }




        public void Buttons()
        {
            print("before index:" + changeThrowDays.index);

            // Enables only the button at changeThrowDays.index in the current language's set. For
            // example, index 1 after the first day press unlocks the second button.
            changeThrowDays.daysButtons[SettingsManager.instance.LanguageIndex].buttons[changeThrowDays.index].interactable = true;
            print("after index:" + changeThrowDays.index);



        }


    }
}
