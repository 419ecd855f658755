// The sign-in scene as the scene file would hold it: its GameObjects and components, their fields and
// button listeners wired as in the editor; and what a person does on it (type, press, choose: each runs
// a frame, through StandIn.Host) and sees.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SignInScene
{
    public readonly OfflineLogin login;
    public readonly ExperimentMenu menu;
    public readonly LogoutPopupLanguage logout;
    readonly GameObject canvas = new GameObject("Canvas");

    public SignInScene()
    {
        canvas.SetActive(false);
        login = canvas.AddComponent<OfflineLogin>();
        logout = canvas.AddComponent<LogoutPopupLanguage>();

        login.loginPanel = Panel("Login");
        login.usernameInput = Add<TMP_InputField>(login.loginPanel, "Username");
        login.passwordInput = Add<TMP_InputField>(login.loginPanel, "Password");
        AddButton(login.loginPanel, "Login", login.LoginButton);
        AddButton(login.loginPanel, "Exit", login.ExitApp);
        login.loadingPanel = Panel("Loading");
        Add<TextMeshProUGUI>(login.loadingPanel, "Text").text = "Loading...";
        login.schoolPanel = Panel("Schools");
        login.schoolDropdown = Add<TMP_Dropdown>(login.schoolPanel, "School");
        login.schoolDropdown.onValueChanged.AddListener(login.OnSchoolSelected);
        login.errorPanel = Panel("Error");
        login.errorMessage = Add<TextMeshProUGUI>(login.errorPanel, "Message");
        login.experimentPanel = Panel("Experiments");
        menu = login.experimentPanel.AddComponent<ExperimentMenu>();
        AddButton(login.experimentPanel, "Log Out", logout.OpenPopup);

        login.experimentMenu = menu;

        login.exitPopup = Panel("Exit popup");
        login.exitTitleText = Add<TextMeshProUGUI>(login.exitPopup, "Title");
        login.exitMessageText = Add<TextMeshProUGUI>(login.exitPopup, "Message");
        login.exitCancelText = AddButton(login.exitPopup, "Cancel", login.CancelExit);
        login.exitConfirmText = AddButton(login.exitPopup, "Exit", login.ConfirmExit);

        logout.popup = Panel("Logout popup");
        logout.experimentMenu = menu;
        logout.offlineLogin = login;
        logout.titleText = Add<TextMeshProUGUI>(logout.popup, "Title");
        logout.messageText = Add<TextMeshProUGUI>(logout.popup, "Message");
        logout.cancelText = AddButton(logout.popup, "Cancel", logout.ClosePopup);
        logout.logoutText = AddButton(logout.popup, "Log Out", logout.ConfirmLogout);

        canvas.SetActive(true);
    }

    GameObject Panel(string name) => Add<RectTransform>(canvas, name).gameObject;

    static T Add<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    // A button named for its label, the label a text on a child, as a UI button is made.
    static TMP_Text AddButton(GameObject parent, string label, UnityEngine.Events.UnityAction onClick)
    {
        Button button = Add<Button>(parent, label);
        button.onClick.AddListener(onClick);
        TMP_Text text = Add<TextMeshProUGUI>(button.gameObject, "Text");
        text.text = label;
        return text;
    }

    // What is on screen and can be used: the active objects, the panels drawn later lying on top.
    IEnumerable<T> Shown<T>() where T : Component
        => canvas.GetComponentsInChildren<T>().Reverse();

    /// <summary>Types into a field, found by its name; false when no such field is on screen.</summary>
    public bool Type(string field, string text)
    {
        TMP_InputField input = Shown<TMP_InputField>().FirstOrDefault(f => Is(f.name, field));
        if (input == null) return false;
        Host.Type(input, new string('\b', input.text.Length) + text);
        return true;
    }

    /// <summary>Presses the button on top that shows this label (or has this name).</summary>
    public bool Press(string label)
    {
        Button button = Shown<Button>().FirstOrDefault(b => b.interactable && (Is(b.name, label) || Is(Label(b), label)));
        if (button == null) return false;
        Host.Click(button);
        return true;
    }

    /// <summary>Picks a school in the dropdown on screen by its name.</summary>
    public bool Choose(string school)
    {
        TMP_Dropdown dropdown = Shown<TMP_Dropdown>().FirstOrDefault();
        int index = dropdown == null ? -1 : dropdown.options.FindIndex(o => Is(o.text, school));
        if (index < 0) return false;
        Host.Choose(dropdown, index);
        return true;
    }

    /// <summary>What the screen shows: each active panel with its fields, texts and buttons.</summary>
    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (Transform panel in canvas.transform)
        {
            if (!panel.gameObject.activeInHierarchy) continue;
            screen.AppendLine("--- " + panel.name + " ---");
            var buttons = new List<string>();
            foreach (Transform item in panel)
            {
                if (!item.gameObject.activeInHierarchy) continue;
                if (item.GetComponent<Button>() is Button b) buttons.Add("[" + Label(b) + "]");
                else if (item.GetComponent<TMP_InputField>() is TMP_InputField f)
                    screen.AppendLine("  " + f.name + ": [" + (f.name == "Password" ? new string('*', f.text.Length) : f.text) + "]");
                else if (item.GetComponent<TMP_Dropdown>() is TMP_Dropdown d)
                    screen.AppendLine("  " + d.name + ": " + string.Join(" | ", d.options.Select(o => o.text)));
                else if (item.GetComponent<TMP_Text>() is TMP_Text t && t.text != "") screen.AppendLine("  " + t.text);
            }
            if (buttons.Count > 0) screen.AppendLine("  " + string.Join("  ", buttons));
        }
        return screen.ToString();
    }

    static string Label(Button button) => button.GetComponentInChildren<TMP_Text>().text;
    static bool Is(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
}
