/*
 * Holds global settings as a singleton and broadcasts changes through static events. Setting Sfx,
 * InstructionsSound or LanguageIndex stores the value and then raises that property's event.
 * ExpType and OtherLanguageIndex change without raising any event. OtherLanguageIndex is the index
 * other scripts use to pick a language's instruction set.
 */
using AutoLocalization;
using UnityEngine;

namespace Template
{
    public class SettingsManager : MonoBehaviour
    {
        public static SettingsManager instance;
        private bool sfx;
        private bool instructionsSound;
        private ExpirmentType expType;
        private int languageIndex;
        private int otherLanguageIndex;


        /// <summary>
        /// These events are static, so subscribers must remove themselves when they are destroyed.
        /// </summary>
        public static event ChangeColorAction OnChangeColor;
        public static event ChangeMusicAction OnChangeMusic;
        public static event ChangeSFXAction OnChangeSfx;
        /// <summary>
        /// Shares the parameterless ChangeSFXAction type, so handlers take no arguments and read
        /// the new value from the instance.
        /// </summary>
        public static event ChangeSFXAction OnChangeInsSound;
        public static event LanguageAction OnChangeLanguage;

        public bool 
            
            Sfx { get { return sfx; } set { sfx = value;
                if (OnChangeSfx != null)
                    OnChangeSfx();
            } }
        public bool InstructionsSound { get { return instructionsSound; } set { instructionsSound = value; 
                if (OnChangeInsSound != null)
                    OnChangeInsSound();
            } }
        public ExpirmentType ExpType { get { return expType; } set { expType = value; } }
        public int OtherLanguageIndex { get { return otherLanguageIndex; } set { otherLanguageIndex = value; } }

        public int LanguageIndex { get { return languageIndex; } set {
                // Any positive value becomes 1, and zero or a negative value becomes 0.
                languageIndex = value>0?1:0;

                    if (OnChangeLanguage != null)
                    OnChangeLanguage();
            } }


        private void Awake()
        {
            instance = this;
        }

        public enum ExpirmentType
        {
            WithInstructions,
            WithoutInstructions,
            All
        }



        public delegate void ChangeColorAction();
        public delegate void ChangeMusicAction();
        public delegate void ChangeSFXAction();
        public delegate void LanguageAction();
    }
}
