/*
 * Tilts a zip bag to a pouring pose and back, swapping crumb objects when the crumbs touch it.
 * ChangeBagRotation moves the bag to point and disables its dragging aids. The first trigger by an
 * object named objectName swaps each old crumb for its new one, and two seconds later
 * ResetBagRotation returns the bag, restores its aids and advances the step.
 */
using UnityEngine;
using Template;
using DG.Tweening;
namespace Decomposers{
    [System.Serializable]
    public class CrumbsRules
    {
        public GameObject crumbsOld;
        public GameObject crumbsNew;
    }

    public class ZiplockBag : MonoBehaviour
    {
        public string objectName = "breadCrumbs";
        public GameObject zipbag;
        public FillingSolotion[] zipbagBlend;
        public CrumbsRules[] crumbs;
        public Transform point;
        public float timeToChange;    
        NextStepTemplate nextStep;    

        Vector3 init;
        Vector3 initRotate;
        bool crumbsChanged;
        
        void Start()
        {
            init = zipbag.transform.position;
            initRotate = zipbag.transform.rotation.eulerAngles;
            nextStep = GetComponent<NextStepTemplate>();
        }
        [ContextMenu("Test")]
        public void ChangeBagRotation(){
            zipbag.transform.DOMove(point.transform.position, timeToChange);
            zipbag.transform.DORotate(point.transform.rotation.eulerAngles, timeToChange);

            // zipbagBlend needs at least two entries: index 1 is raised here and lowered on reset,
            // and index 0 is raised on reset.
            zipbagBlend[1].Increase(100);
            
            zipbag.GetComponent<RepostionObject>().activeRepostion = false;
            zipbag.GetComponent<RotateWhenDrag>().enabled = false;
        }

        void OnTriggerEnter(Collider col){
            // crumbsChanged is never cleared, so the swap and the scheduled reset happen only once
            // per component.
            if(!crumbsChanged && col.gameObject.name == objectName){
                crumbsChanged = true;
                foreach (var item in crumbs)
                {
                    item.crumbsOld.SetActive(false);
                    item.crumbsNew.SetActive(true);
                }

                // Invoke finds the method by this name string, so the string must match
                // ResetBagRotation exactly.
                Invoke("ResetBagRotation" , 2);

            }
        }

        public void ResetBagRotation() {
            zipbag.transform.DOMove(init, timeToChange);
            zipbag.transform.DORotate(initRotate, timeToChange);

            zipbag.GetComponent<RepostionObject>().activeRepostion = true;
            zipbag.GetComponent<RotateWhenDrag>().enabled = true;

            nextStep.GoNextStep();
            zipbagBlend[0].Increase(100);
            zipbagBlend[1].Decrease(0);

            
        }

    }
}
