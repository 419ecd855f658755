/*
 * When the table closes, asks BallControls to open the next ball group if every input field is
 * already read-only, which also holds for an empty array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FreeFall
{
    public class CloseTableEvent : MonoBehaviour
    {
        public InputField[] texts;

        private void OnDisable()
        {
           var t = true;
            for (int i = 0; i < texts.Length; i++)
            {
                if(texts[i].readOnly == false)
                {
                    t = false;
                    break;
                }
            }
            if(t)
                BallControls.instance.ActiveNext();

        }
    }
}
