/*
 * Pours the graduated cylinder into the beaker only once, guarded by isDone. It clears the picked
 * object, plays the effect and sound, drains the graduate and fills the beaker. It also clears
 * both isFill flags so the graduate can be filled again. GoNext completes step index 3.
 */
using Template;
using UnityEngine;

namespace MeasuringThepH
{
    public class EmptyGraduate : MonoBehaviour
    {
        public FillingSolotion emptyGraduate;
        public FillingSolotion fillBeaker;
        public ParticleSystem garduateEffect;
        public RotateToEmpty graduateRotate;
        public ChechGraduateFill checkGraduate;

        public bool isDone = false;

        public void EmptyGraduateInBeaker()
        {
            if (!isDone)
            {
                EventsManager.instance.RemovePicked();
                garduateEffect.Play();
                SoundSceneManager.instance.PlayClip(1);
                emptyGraduate.Decrease(0);
                fillBeaker.Increase(5);
                isDone = true;
                graduateRotate.isFill = false;
                checkGraduate.isFill = false;
            }
        }

        public void GoNext()
        {
            Template.StepsOrderTemplate.instance.SetStepCompleted(3);

        }

    }
}
