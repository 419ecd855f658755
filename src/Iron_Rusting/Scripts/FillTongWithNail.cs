/*
 * Attaches a nail held by the tong onto the paper and can later swap its material.
 * NailsEffects.AllFixed counts the isPlaced flags set here.
 */
using UnityEngine;
using Template;
using Follow;
using DG.Tweening;
namespace Iron_Rusting
{
    public class FillTongWithNail : MonoBehaviour
    {
        public GameObject tong, papar;
        public Transform fixNailPoint;
        public Quaternion initNailRotate;
        public Quaternion editNailRotate;
        public Quaternion editNailRotateOnPaper;
        FollowTarget nailfollow;
        Collider collider;

        Renderer nail;
        public Material material;
        public bool isPlaced = false;
        public bool isChanged = false;

        public bool IsPlaced { get => isPlaced; set => isPlaced = value; 
        }

        void Start()
        {
            nail = GetComponent<Renderer>();
            nailfollow = GetComponent<FollowTarget>();
            collider = GetComponent<Collider>();
            // Overwrites any inspector value with the starting rotation, which Tong restores when
            // a loose nail is released.
            initNailRotate = transform.rotation;
        }
        public void onFixNail()
        {
            nailfollow.isPlay = false;
            collider.enabled = false;
            // Clearing the tong's isFill lets it take another nail. The nail then turns to
            // editNailRotateOnPaper over 0.1 seconds.
            tong.GetComponent<Tong>().isFill = false;
            tong.GetComponent<FillingSolotion>().Increase(12);
            transform.DORotate(editNailRotateOnPaper.eulerAngles, .1f);
            isPlaced = true;
        }
        public void SetMaterial()
        {
            if (isChanged)
            {
                nail.material = material;
            }
        }
    }
}
