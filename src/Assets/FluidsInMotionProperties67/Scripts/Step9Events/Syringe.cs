/*
 * Models a syringe whose plunger part is tweened with DOTween and whose liquid level is driven
 * through a FillingSolotion. It fills either by touching a named object while held, when fillType
 * is OnTriggerEnter, or by direct calls. Fill and empty calls move the plunger and raise the
 * matching UnityEvent, while picking the syringe up and dropping it raise pickUp and dropp.
 */
using UnityEngine;
using Template;
using UnityEngine.Events;
using DG.Tweening;
namespace SimpleSyringe
{
    public class Syringe : MonoBehaviour
    {
        /// <summary>
        /// Selects whether entering a trigger can fill the syringe; OnClick leaves filling to
        /// direct calls.
        /// </summary>
        public enum FillingType
        {
            OnTriggerEnter,
            OnClick
        }
        public float valueFill;
        [Header("Inspector Values")]
        public FillingSolotion fillSolotion;
        public string[] otherFillName;
        public string[] otherEmptyName;
        public string[] materialType;
        public Color color;
        public GameObject effectDropWater;
        public GameObject syringPart;
        public UnityEvent fill;
        public UnityEvent empty;
        public UnityEvent pickUp;
        public UnityEvent dropp;
        public float fillAmount = 0.03f;
        public bool shouldActiveDrops = true;
        public float moveValue = -0.01f;
        public FillingType fillType;
        [Header("on Play Values")]
        public bool isFill;
        public bool inHand;
        public void OnMouseDown()
        {
            inHand = true;
            pickUp.Invoke();
        }
        public void OnMouseUp()
        {
            inHand = false;
            dropp.Invoke();
        }
        public void OnTriggerEnter(Collider other)
        {
            // All four conditions must hold: trigger mode, held with the mouse, not already full,
            // and the other object's name listed in otherFillName.
            if (fillType == FillingType.OnTriggerEnter) {
                if (inHand) {
                    if (!isFill) {
                        if (IsAccesesTool(other.name, otherFillName)) {
                            Fill();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses an exact, case-sensitive name match; an empty array returns false.
        /// </summary>
        public bool IsAccesesTool(string objName, string[] otherObjects)
        {
            for (int i = 0; i < otherObjects.Length; i++) {
                if (objName == otherObjects[i]) {
                    return true;
                }
            }
            return false;
        }
        public void Fill()
        {
            fillSolotion.shouldIncrease = true;
            fillSolotion.fullAmmountFill = fillAmount;
            isFill = true;
            // DOLocalMoveY tweens to an absolute local Y over one second. With moveValue at -0.01,
            // filling moves the part to -0.01 and emptying moves it to 0.01.
            syringPart.transform.DOLocalMoveY(moveValue, 1);
            fill.Invoke();
        }
        /// <summary>
        /// Moves the plunger and raises fill without changing the liquid level.
        /// </summary>
        public void AirFill()
        {
            isFill = true;
            syringPart.transform.DOLocalMoveY(moveValue, 1);
            fill.Invoke();
        }
        public void AirEmpty()
        {
            isFill = true;
            syringPart.transform.DOLocalMoveY(-moveValue, 1);
            empty.Invoke();
        }
        public void Empyt()

        {
            fillSolotion.shouldIncrease = false;
            fillSolotion.shouldDecrease = true;
            fillSolotion.fullAmmountFill = 0;
            isFill = false;
            syringPart.transform.DOLocalMoveY(-moveValue, 1);
            empty.Invoke();
        }
        /// <summary>
        /// The moveValue parameter hides the field, so the plunger goes to minus the argument and
        /// the liquid drains toward blendValue instead of zero. CompressSyring passes its
        /// blendValue and compressValue here.
        /// </summary>
        public void Empyt(float blendValue, float moveValue)

        {
            fillSolotion.shouldIncrease = false;
            fillSolotion.shouldDecrease = true;
            fillSolotion.fullAmmountFill = blendValue;
            isFill = false;
            syringPart.transform.DOLocalMoveY(-moveValue, 1);
            empty.Invoke();
        }
        /// <summary>
        /// Run from the component's context menu in the editor; moves the plunger to the fill
        /// position only.
        /// </summary>
        [ContextMenu("Test")]
        public void Test()
        {
            syringPart.transform.DOLocalMoveY(moveValue, 1);
        }
    }
}
