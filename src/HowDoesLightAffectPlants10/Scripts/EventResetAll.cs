/*
 * Returns the aluminum and clip setup to its starting state and then raises afterResetAll. Fills
 * go back to 100, spent objects are hidden with their scale reset, aluminum pieces are shown and
 * made draggable, and clips are animated, locked and rotated back.
 */
using DG.Tweening;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace HowDoesLightAffectPlants10
{
    public class EventResetAll : MonoBehaviour
    {
        public GameObject[] activeAluminum;
        public GameObject[] inActiveObjects;
        public FillingSolotion[] fillingAluminum;
        public GameObject[] clips;
        Vector3 initClipRotation;
        public string endAnimation;
        public Vector3 scaleAlmuinu;
        public UnityEvent afterResetAll;
        private void Awake()
        {
            // Only the first clip's rotation is stored, so every clip is turned back to that one
            // rotation; clips must hold at least one entry.
            initClipRotation = clips[0].transform.eulerAngles;
        }

        public void ResetAll()
        {
            foreach (var item in fillingAluminum)
            {
                // Both the stored fill and the blend shape weight are set so the mesh shown
                // matches the value.
                item.currentFill = 100;
                item.fillSolotion.SetBlendShapeWeight(item.indexBlendshape, 100);
            }
            foreach (var item in inActiveObjects)
            {
                item.SetActive(false);
                item.transform.localScale = scaleAlmuinu;
            }

            foreach (var item in activeAluminum)
            {
                item.SetActive(true);
                item.GetComponent<DragGameObject>().SetBlockDrag(false);
            }

            foreach (var item in clips)
            {
                item.GetComponent<Animator>().SetTrigger(endAnimation);
                item.GetComponent<RepostionObject>().enabled = true;
                item.GetComponent<DragGameObject>().SetBlockDrag(true);
                item.GetComponent<RotateToEmpty>().isRotateNow = false;
                item.transform.DORotate(initClipRotation, 0.5f);
            }

            afterResetAll.Invoke();
        }
    }
}
