/*
 * Each time it is enabled, moves this object onto placeHolder when the language index is 1;
 * otherwise it stays where it is.
 */
using Template;
using UnityEngine;

namespace Competitive
{
    public class ClanderSwitchLanguage : MonoBehaviour
    {
        [SerializeField]
        private Transform placeHolder;

        private void OnEnable()
        {
            if (SettingsManager.instance.LanguageIndex == 1)
            {
                this.transform.position = placeHolder.position;
            }
        }
    }
}
