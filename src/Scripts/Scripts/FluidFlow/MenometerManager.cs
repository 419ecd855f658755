/*
 * Starts the manometer counts and readies the result table. Bla gives each manometer its own upper
 * limit before starting it. It also scales the water effect transforms up and makes the table
 * inputs editable.
 */
using DG.Tweening;
using Template;
using UnityEngine;

namespace FluidFlow
{
    public class MenometerManager : MonoBehaviour
    {
        public static MenometerManager instance;
        [SerializeField]
        private Menometer[] menometers;
        [SerializeField]
        private Transform[] waterEffectTransform;
        [SerializeField]
        private TableInputs tableInputs;
        public float[] upperLimits;
        // Start is called before the first frame update
        void Start()
        {
            // Set in Start, so callers must run after this object's Start.
            instance = this;
        }

        public void ShowMemenoters()
        {
            foreach (Menometer m in menometers)
            {
                m.StartIncrment();
            }
        }

        public void Bla()
        {
            // Pairs limits and manometers by index, so menometers needs at least
            // upperLimits.Length entries.
            for (int i = 0; i < upperLimits.Length; i++)
            {
                menometers[i].SetUppderLimit(upperLimits[i]);
                menometers[i].StartIncrment();
            }

            for (int i = 0; i < waterEffectTransform.Length; i++)
            {
                // Grows each effect to 1.3 times unit scale over 0.1 s.
                waterEffectTransform[i].DOScale(new Vector3(1.3f,1.3f,1.3f), 0.1f);
            }
            tableInputs.MakeInputsInteractble();

        }
    
    }
}
