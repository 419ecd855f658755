/*
 * Activates the objects listed for the current language, Arabic or English. It only turns objects
 * on, so the other set keeps its existing state, and any other language changes nothing.
 */
using AutoLocalization;
using UnityEngine;

namespace CellDivision
{
public class LanguageObjectManager : MonoBehaviour
{
    public GameObject[] ArabicObject;
    public GameObject[] EnglishObject;

    public void ChooseLanguage()
    {
        if (LanguageManager.instance.CurrentLanguage == Languages.Arabic)
        {
            foreach (var obj in ArabicObject)
            {
                obj.SetActive(true);
            }
        }
        else if (LanguageManager.instance.CurrentLanguage == Languages.English)
        {
            foreach (var obj in EnglishObject)
            {
                obj.SetActive(true);
            }
        }
    }

}
}
