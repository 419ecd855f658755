/*
 * Shows its Image and assigns the given sprite when SetImage is called.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace QuizTemplate
{
    public class SetImageQuestion : MonoBehaviour
    {
        public Image img;

        void OnEnable()
        {
        
        }

        void SetImage(Sprite s)
        {
            img.gameObject.SetActive(true);
            img.sprite = s;
        }
    }
}
