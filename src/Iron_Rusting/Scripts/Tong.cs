/*
 * Lets the tong take one nail at a time through trigger contact and releases every loose nail on
 * mouse up. nailfollow, pipFill and value are matched by index. nailfollow needs at least four
 * entries, since elements 1 and 3 are read by name. isFill blocks a second nail until release.
 */
using UnityEngine;
using Template;
using Follow;

namespace Iron_Rusting
{
    public class Tong : MonoBehaviour
    {
        public GameObject[] nailfollow;
        public GameObject oil;
        public Liquid.LiquidContainer[] pipFill;
        public float[] value;
        FillingSolotion tong;
        public bool isFill;
        public ParticleSystem water;
        public Transform placePoint;
        private void Start()
        {
            tong = GetComponent<FillingSolotion>();
        }
        private void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < nailfollow.Length; i++)
            {
                if (other.gameObject.name == nailfollow[i].name && !isFill)
                {

                    if (InteractionTools.instance)
                        InteractionTools.instance.ActiveAll();
                    // Every nail except element 3 starts the water and sets its matching container
                    // to value[i] percent.
                    if (other.gameObject.name != nailfollow[3].name)
                    {
                        water.Play();
                        pipFill[i].FillAmountPercent = value[i];
                    }
                      
                    if (other.gameObject.name == nailfollow[1].name)
                    {
                        oil.transform.position = placePoint.position;
                    }
                    // Minimum height is 0.88 while a nail is held and returns to 0.82 on release.
                    GetComponent<ObjectHight>().yHightMin = .88f;
                    nailfollow[i].GetComponent<FollowTarget>().isPlay = true;
                    nailfollow[i].transform.rotation = nailfollow[i].GetComponent<FillTongWithNail>().editNailRotate;
                    tong.Decrease(8);
                    isFill = true;
                }

            }            


        }
        private void OnMouseUp()
        {
            for (int i = 0; i < nailfollow.Length; i++)
            {
                // Only nails whose first FixObjectV1 entry isn't isFixed are sent back and turned
                // to the rotation recorded in FillTongWithNail.Start.
                if (!nailfollow[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
                {
                    nailfollow[i].GetComponent<FollowTarget>().isPlay = false;
                    nailfollow[i].GetComponent<RepostionObject>().activeRepostion = true;
                    nailfollow[i].transform.rotation = nailfollow[i].GetComponent<FillTongWithNail>().initNailRotate;
                }
            }
            isFill = false;
            tong.Increase(12);
            GetComponent<ObjectHight>().yHightMin = .82f;

        }

    }
}
