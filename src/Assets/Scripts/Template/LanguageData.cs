/*
 * Defines serializable, Inspector-edited data: each language entry holds an objective, the ordered
 * instruction steps and the font settings for both legacy Text and TextMeshPro.
 */
using UnityEngine;
using TMPro;
namespace Template
{
    [System.Serializable]
    public class InstructionElement
    {
        public string title;

        /// <summary>
        /// TextArea(10, 10) shows these strings in the Inspector as fixed ten-line boxes.
        /// </summary>
        [Header("Text without Sub <>")]
        [TextArea(10, 10)]
        public string mainTextInstruction;

        [TextArea(10, 10)]
        public string instruction;

        [TextArea(10, 10)]
        public string fixedinstruction;

        public bool plyNextAuto;


        public bool isQuiz;
        public bool HighlightTools;
        public bool isSafetyTools;
        public bool isTimer;
        public bool showMessageWithotInst;
        public string robotKeyMesaage;
        public MessageSize messageSize;
        public AudioClip soundClip;
        public GameObject[] Images;
        public GameObject[] activeObjects,inActiveObjects;
        public bool activeScroll ;

		public bool completed;
		public float scrollYsize;
		public float postionText;
		/// <summary>
		/// Starts as true for new entries, unlike the other flags, which start false.
		/// </summary>
		public bool isActiveObjects=true;
		public TypeText typeText;
		/// <summary>
		/// Sets whether a step's text is meant for the board or for the robot.
		/// </summary>
		public enum TypeText
        {
			BoardText,RobotText
        }
		public int index;
	}
    [System.Serializable]
    public class LanguageElments
    {
        public Languages language;
        [TextArea(5, 10)]
        public string objective;
        public InstructionElement[] instructions;

        public Font font;
        public TMP_FontAsset fontTMP;
        public int lineSpace;
        /// <summary>
        /// Default size for legacy Text. fontsizeTMP has no default and starts at 0.
        /// </summary>
        public int fontSize=32;
        public float fontsizeTMP;

        public FontStyle fontStyle;
        public FontStyles fontStyleTMP;
        public bool useArabicText;
        public float contentScaler;

    }
}
