/*
 * Drives the sign-in scene through its login form and exit popup, pressing and typing into named
 * controls and checking the OfflineLogin component's messages, panels and saved fields after each
 * action. Host.Frames advances the scene, so the connection attempt only settles after frames
 * pass. The exit half shows that the popup title follows the menu's language flag.
 */
using StandIn;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class SignInTests : SceneTest
    {
        [Fact]
        public void SignInRefusesWithoutServerAndExitAsksFirst()
        {
            var scene = new SignInScene();
            Host.Frames(2);
            OfflineLogin login = scene.login;

            // With both fields empty only the username message appears, so the username is checked
            // before the password.
            scene.Press("Login");
            Assert.Equal("Please enter username.", login.errorMessage.text);
            scene.Type("Username", "ali");
            scene.Press("Login");
            Assert.Equal("Please enter password.", login.errorMessage.text);

            scene.Type("Password", "123");
            scene.Press("Login");
            // Right after the press the loading panel is up and the error panel hidden; the result
            // is not known in the same frame.
            Assert.True(login.loadingPanel.activeSelf);
            Assert.False(login.errorPanel.activeSelf);
            Host.Frames(2);
            Assert.False(login.loadingPanel.activeSelf);
            // Two frames later the attempt has failed with no server to reach, so loading is
            // hidden and the connection error replaces the earlier validation message.
            Assert.Equal("Connection error: Cannot connect to destination host", login.errorMessage.text);
            Assert.False(login.experimentPanel.activeSelf);
            // A failed login still keeps the typed username but stores an empty password.
            Assert.Equal("ali", login.GetSavedUsername());
            Assert.Equal("", login.GetSavedPassword());

            scene.Press("Exit");
            // Exit opens a confirmation popup in Arabic first, and Cancel only closes it.
            Assert.True(login.exitPopup.activeSelf);
            Assert.Equal("هل تريد إغلاق التطبيق؟", login.exitTitleText.text);
            scene.Press("Cancel");
            Assert.False(login.exitPopup.activeSelf);
            scene.menu.isArabic = false;
            Application.Quit();
            // Calling Application.Quit directly leaves HasQuit false, while the Exit press below
            // sets it.
            Assert.False(Application.HasQuit);
            Assert.Equal("Do you want to exit?", login.exitTitleText.text);
            scene.Press("Exit");
            Assert.True(Application.HasQuit);
        }
    }
}
