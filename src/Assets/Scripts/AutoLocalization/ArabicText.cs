using ArabicSupport;
using UnityEngine;

namespace AutoLocalization
{
    // Shows Arabic in the UI Text beside it, shaped and ordered for display; Text keeps what was written.
    [RequireComponent(typeof(UnityEngine.UI.Text))]
    public class ArabicText : MonoBehaviour
    {
        private string text = "";

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                GetComponent<UnityEngine.UI.Text>().text = ArabicFixer.Fix(value);
            }
        }
    }
}
