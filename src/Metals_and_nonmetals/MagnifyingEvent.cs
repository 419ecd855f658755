/*
 * Runs a magnifier. When it is dragged onto an object whose name matches a rule, it snaps to that
 * rule's fixPoint over half a second. It stops dragging and repositioning, disables its collider,
 * focuses the camera using the rule's index and shows the rule's sprite and the close button. The
 * close button calls ResetMagnifying, which frees it again.
 */
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Metals_and_nonmetals
{
    /// <summary>
    /// Per-metal settings: the object name to match, an optional sprite for the magnifier image,
    /// the point the magnifier snaps to, the two dropdowns to unlock, and index, which is passed to
    /// FocusOn.
    /// </summary>
    [System.Serializable]
    public class MetalsRules
    {
        public string metalName;
        public Sprite rockSprite;
        public Transform fixPoint;
        public TMP_Dropdown _Dropdown;
        public TMP_Dropdown _DropdownEN;
        public int index;
    }
    
    public class MagnifyingEvent : MonoBehaviour
    {
        public MetalsRules[] metalsRules;
        public CameraFucosOnObject onObject;
        public Image magnfyingImage;
        public GameObject copperImage;
        public Button closeButton;

        /// <summary>
        /// Cached in Start and shared by OnTriggerEnter and ResetMagnifying.
        /// </summary>
        Collider collider;
        void Start()
        {
            closeButton.onClick.AddListener(ResetMagnifying);
            collider = GetComponent<Collider>();
        }
        void OnTriggerEnter(Collider other)
        {
            for (int i = 0; i < metalsRules.Length; i++)
            {
                if(other.gameObject.name == metalsRules[i].metalName)
                {
                    // copperImage is shown only for the object named in the first rule.
                    if(other.gameObject.name == metalsRules[0].metalName)
                    {
                        copperImage.SetActive(true);
                    }
            
                    if(metalsRules[i].rockSprite)
                    {
                        magnfyingImage.gameObject.SetActive(true);
                        magnfyingImage.sprite=metalsRules[i].rockSprite;
                        
                    }
                    transform.DOMove(metalsRules[i].fixPoint.position, 0.5f);
                    GetComponent<DragGameObject>().blockDrag = true;
                    GetComponent<RepostionObject>().activeRepostion = false;
                    collider.enabled = false;
                    onObject.FocusOn(metalsRules[i].index);
                    // Each dropdown needs a DropDownItem component; a dropdown already answered
                    // correctly stays locked.
                    if(!metalsRules[i]._Dropdown.GetComponent<DropDownItem>().completed)
                    {
                        metalsRules[i]._Dropdown.interactable = true;
                    }
                
                    if(!metalsRules[i]._DropdownEN.GetComponent<DropDownItem>().completed)
                    {
                        metalsRules[i]._DropdownEN.interactable = true; 
                    }
                    
                    closeButton.gameObject.SetActive(true);

                    
                }
            }
        }

        /// <summary>
        /// Close-button handler that undoes OnTriggerEnter's lock and hides both images; any
        /// dropdowns the trigger unlocked stay interactable.
        /// </summary>
        public void ResetMagnifying()
        {
             magnfyingImage.gameObject.SetActive(false);
             copperImage.SetActive(false);
             GetComponent<DragGameObject>().blockDrag = false;
             GetComponent<RepostionObject>().activeRepostion = true;
             collider.enabled = true;
             onObject.FocusOff();
             closeButton.gameObject.SetActive(false);
        }
    }
}
