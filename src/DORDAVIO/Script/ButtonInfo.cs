/*
 * Opens the PhenolphthaleinInfo panel when InfoBtn is clicked, using this GameObject's name as the
 * message key and hiding it after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Acid_and_base_neutralization
{
    public class ButtonInfo : MonoBehaviour
    {
        [SerializeField] Button InfoBtn;

        void Start()
        {
            InfoBtn.onClick.AddListener(ButtonInf);
        }


        void ButtonInf()
        {
            PhenolphthaleinInfo.instance.ShowTextMessageWith(gameObject.name, false, 5);
        }
    }
}
