/*
 * Drives the burette tap. Each press of dripButton, unless a tween is running or index has reached
 * maxIndex, nudges the key, tweens the object back to its starting x and releases one drop. A drop
 * raises both fill pipes, advances index and applies the first Rules entry whose index equals the
 * new count. Step switching is disabled from the press until the tween finishes.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace ObservingLimiting
{
    public class BurretKey : MonoBehaviour
    {
        [Header("Inspector values")]
        public int index;
        /// <summary>
        /// Presses stop once index equals this value.
        /// </summary>
        public int maxIndex;
        public Button3D dripButton;
        public Transform switchKey;
        public TextMeshPro countText;
        public Rules[] rules;
        [Header("Increase & Decrease")]
        public FillPip burretPip;
        public FillPip fillPip;
        public Drop[] drops;
        /// <summary>
        /// The x recorded in Awake, which every press tweens back to over one second.
        /// </summary>
        private float posX;
        private bool isRun;
        
        void Awake()
        {
            dripButton.SwitchEvent.AddListener(() => SwitchKey());
            posX = transform.position.x;
        }

        private void Start()
        {
            countText.text = index.ToString();
        }
        void SwitchKey()
        {
            // isRun blocks presses until the one-second tween's OnComplete clears it.
            if (isRun) return;
            if (maxIndex == index) return;
            isRun = true;
            if(EventsManager.instance){
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The key shifts 0.02 further left on each accepted press and is not moved back here.
            switchKey.localPosition = new Vector3(switchKey.localPosition.x - 0.02f,switchKey.localPosition.y, switchKey.localPosition.z);
            transform.DOMoveX(posX, 1).OnComplete(()=> { isRun = false; 
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }});
            DropHcl();
        }

        void DropHcl()
        {
            // When index has passed the last drop, nothing fills and index stops advancing.
            if (index >= drops.Length) return;
            drops[index].matDrops.gameObject.SetActive(true);
            // Turning gravity on lets the pre-placed drop fall.
            drops[index].matDrops.useGravity = true;
            fillPip.IncreaseFill();
            burretPip.IncreaseFill();
            SoundSceneManager.instance.PlayClip(1);
            index++;
            countText.text = index.ToString() ?? "";

            // Rules match the count after the increment, so a rule with index 3 fires on the third
            // drop. Only the first match is applied.
            foreach (var item in rules)
            {
                if (item.index ==index)
                {
                    foreach (var active in item.active)
                    {
                        active.SetActive(true);
                    }
                    foreach (var inActive  in item.inActive)
                    {
                        inActive.SetActive(false);
                    }
                    foreach (var ite in item.interactable)
                    {
                        ite.interactable = true;
                    }
                    if(item.setComplete)
                    StepsOrderTemplate.instance.SetStepCompleted();
                    return;
                }
            }
        }
    }
}
