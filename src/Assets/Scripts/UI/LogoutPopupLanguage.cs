/*
 * Shows a logout confirmation popup whose four labels are written in Arabic or English, following
 * experimentMenu.isArabic. Start fills the labels and hides the popup. OpenPopup refreshes the
 * text before showing it, so a language change made after Start is picked up. ConfirmLogout calls
 * offlineLogin.Logout and then hides the popup. Every reference is null-checked, so an unassigned
 * field is simply skipped.
 */
using UnityEngine;
using TMPro;

public class LogoutPopupLanguage : MonoBehaviour
{
    [Header("Popup")]
    public GameObject popup;

    [Header("Language Source")]
    public ExperimentMenu experimentMenu;

    [Header("Texts")]
    public TMP_Text titleText;
    public TMP_Text messageText;
    public TMP_Text cancelText;
    public TMP_Text logoutText;

    [Header("Logout")]
    public OfflineLogin offlineLogin;

    public void OpenPopup()
    {
        UpdateLanguage();

        if (popup != null)
        {
            popup.SetActive(true);
        }
    }

    public void ClosePopup()
    {
        if (popup != null)
        {
            popup.SetActive(false);
        }
    }

    public void UpdateLanguage()
    {
        // Arabic is the default whenever no ExperimentMenu is assigned.
        bool isArabic = true;

        if (experimentMenu != null)
        {
            isArabic = experimentMenu.isArabic;
        }

        if (isArabic)
        {
            if (titleText != null)
                titleText.text = "هل تريد تسجيل الخروج؟";

            if (messageText != null)
                messageText.text = "سيؤدي تسجيل الخروج إلى فقدان خاصية Offline Mode";

            if (cancelText != null)
                cancelText.text = "إلغاء";

            if (logoutText != null)
                logoutText.text = "تسجيل الخروج";
        }
        else
        {
            if (titleText != null)
                titleText.text = "Do you want to log out?";

            if (messageText != null)
                messageText.text =
                    "Logging out will disable the Offline Mode feature.";

            if (cancelText != null)
                cancelText.text = "Cancel";

            if (logoutText != null)
                logoutText.text = "Log Out";
        }
    }

    /// <summary>
    /// Logout runs before the popup closes; with no OfflineLogin assigned, the button only closes
    /// the popup.
    /// </summary>
    public void ConfirmLogout()
    {
        if (offlineLogin != null)
        {
            offlineLogin.Logout();
        }

        ClosePopup();
    }

    private void Start()
    {
        UpdateLanguage();

        if (popup != null)
        {
            popup.SetActive(false);
        }
    }
}
