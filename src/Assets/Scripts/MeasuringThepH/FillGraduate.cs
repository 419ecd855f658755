/*
 * Fills the graduated cylinder from the solution when the first linked RotateToEmpty target starts
 * filling, then has ChechGraduateFill evaluate the graduate.
 */
using Template;
using UnityEngine;

namespace MeasuringThepH
{
    public class FillGraduate : MonoBehaviour
    {

        public FillingSolotion soloutionFill, graduateFill;
        public ParticleSystem waterEffect;
        public RotateToEmpty graduateRotate;
        public ChechGraduateFill checkGraduate;

        public bool isFill;
        private RotateToEmpty rotate;

        private void Start()
        {
            rotate = GetComponent<RotateToEmpty>();
            rotate.otherObjects[0].startFill.AddListener(() => FillGraduateCylinder());
            // The object's own collider is switched off at start, and nothing in this class turns
            // it back on.
            gameObject.GetComponent<Collider>().enabled = false;
        }

        public void FillGraduateCylinder()
        {
            // EmptyGraduate clears checkGraduate.isFill, which lets this fill run again after
            // emptying.
            if (!isFill && !checkGraduate.isFill)
            {
                EventsManager.instance.RemovePicked();
                graduateRotate.isFill = true;
                soloutionFill.Decrease(90);
                graduateFill.Increase(50);
                waterEffect.Play();
                SoundSceneManager.instance.PlayClip(1);
                checkGraduate.CheckGraduate();
            }
        }
    }
}
