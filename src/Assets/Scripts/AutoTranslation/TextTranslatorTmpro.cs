/*
 * Fills a TextMeshPro label with the translation keyed by its GameObject's name. Font, text and,
 * when set, size are applied on Start and again each time SettingsManager raises OnChangeLanguage.
 * Awake caches the label and the required ArabicFixerTMPRO. The language index decides whether
 * that fixer runs, and shareDB picks LanguageManagerUI or LanguageManager as the lookup source.
 */
using UnityEngine;
using TMPro;
using AutoLocalization;

namespace Template
{
	[RequireComponent(typeof(ArabicFixerTMPRO))]
	public class TextTranslatorTmpro : MonoBehaviour
	{
		[SerializeField] int fontSize;
		[SerializeField] bool shareDB = true;
		TextMeshProUGUI text;
		ArabicFixerTMPRO arabicFixerTMPRO;
		private void Awake()
		{
			text = GetComponent<TextMeshProUGUI>();
			arabicFixerTMPRO = GetComponent<ArabicFixerTMPRO>();
		}
		private void Start()
		{
			SettingsManager.OnChangeLanguage += SetValues;
			SetValues();
		}
		private void OnDestroy()
		{
			SettingsManager.OnChangeLanguage -= SetValues;
		}
		void SetValues()
		{
			SetFont();
			SetText();
			
			// A fontSize of zero leaves the label's own size untouched.
			if (fontSize != 0)
			{
				SetSize();
			}
		}
		void SetText()
		{
			// At index 0 the fixer stays on. With shouldFixLines the unfixed meaning goes to
			// SetAndFixText; otherwise GetMeaning's result is written directly.
			if (SettingsManager.instance.OtherLanguageIndex == 0)
			{
				arabicFixerTMPRO.enabled = true;
				if (shareDB)
				{
					if (arabicFixerTMPRO.shouldFixLines)
					{
						arabicFixerTMPRO.SetAndFixText(LanguageManagerUI.instance.GetMeaningWithoutFix(gameObject.name));
					}
					else
					{
						text.text = LanguageManagerUI.instance.GetMeaning(gameObject.name);

					}
				}
				else
				{
					if (arabicFixerTMPRO.shouldFixLines)
					{
						arabicFixerTMPRO.SetAndFixText(LanguageManager.instance.GetMeaningWithoutFix(gameObject.name));
					}
					else
					{
						text.text = LanguageManager.instance.GetMeaning(gameObject.name);

					}
				}

				

			}
			else
			{
				// Other indices switch the fixer off and write the raw, unfixed meaning.
				arabicFixerTMPRO.enabled = false;
				if (shareDB)
					text.text = LanguageManagerUI.instance.GetMeaningWithoutFix(gameObject.name);
				else
					text.text = LanguageManager.instance.GetMeaningWithoutFix(gameObject.name);
			}
		}

		void SetFont()
		{
			// The font always comes from LanguageManagerUI, whatever shareDB says.
			text.font = LanguageManagerUI.instance.GetFontTmpro();
		}

		void SetSize()
		{
			text.fontSize = fontSize;
		}
	}
}
