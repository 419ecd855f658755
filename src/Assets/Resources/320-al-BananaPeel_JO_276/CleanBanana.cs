/*
 * When the object named objectName enters the trigger, the tissue collider becomes a trigger and
 * the water drips start. When this banana's first fix slot fires, BananaFixed sets haveBanana. It
 * then calls ExperimentManager.AllHaveBanana, which counts that flag across every banana.
 */
using Template;
using UnityEngine;

namespace BananaPeel_JO_276
{
    public class CleanBanana : MonoBehaviour
    {
        public string objectName;
        public string objectName2;
        public Collider tissueCollider;
        public ParticleSystem waterDrips;
        public bool haveBanana;
        FixObjectV1 fixObject;
        void Awake()
        {
            fixObject = GetComponent<FixObjectV1>();
            // Only the first fix slot is listened to, so fixes in other slots don't set
            // haveBanana.
            fixObject.fixObjectData[0].fixEvent.AddListener(BananaFixed);
        }


        private void OnTriggerEnter(Collider other)
        {
           
            if (other.gameObject.name == objectName)
            {
                tissueCollider.isTrigger = true;
                waterDrips.Play();

            }






        }

        void BananaFixed()
        {
            // Set before the manager call so that this banana is included in the count.
            haveBanana = true;

            ExperimentManager.instance.AllHaveBanana();


        }




    }
}
