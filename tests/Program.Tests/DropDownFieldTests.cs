/*
 * Checks the dropdown quiz answer. A wrong option shows only the wrong mark. The option at the
 * item's index shows the correct mark, marks the item completed, disables the dropdown and fires
 * onDone once. Any later choice is ignored.
 */
using System.Collections.Generic;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vascular_Plants_Classification;
using Xunit;

namespace Program.Tests
{
    public class DropDownFieldTests : SceneTest
    {
        [Fact]
        public void WrongChoiceShowsTheWrongMarkAndTheRightOneLocksTheAnswerAndFiresDone()
        {
            TMP_Dropdown dropdown = Make<TMP_Dropdown>("Dropdown");
            TextMeshProUGUI caption = Make<TextMeshProUGUI>("Label", dropdown.transform);
            // The caption is wired through its serialized field, so choosing an option writes that
            // option's text into the label the test reads.
            Set(dropdown, "m_CaptionText", caption);
            dropdown.AddOptions(new List<string> { "Choose", "Mosses", "Ferns", "Conifers" });
            Image correct = Make<Image>("Correct");
            Image wrong = Make<Image>("Wrong");
            DropDownItem item = Make<DropDownItem>("Item");
            // Option 2 in the list is Ferns, which is the only right answer; option 0 is the
            // Choose prompt.
            item.index = 2;
            DropDownField field = Make<DropDownField>("Field");
            int done = 0;
            field.onDone = new UnityEvent();
            field.onDone.AddListener(() => done++);
            field.dropdown = dropdown;
            field.correctAnswers = item;
            field.correctImage = correct;
            field.wrongImage = wrong;
            foreach (var c in new Component[] { dropdown, caption, item, field }) c.gameObject.SetActive(true);
            Host.Frame();

            Host.Choose(dropdown, 1);
            Assert.Equal("Mosses", caption.text);
            Assert.True(wrong.gameObject.activeSelf);
            Assert.False(correct.gameObject.activeSelf);
            Assert.Equal(0, done);

            Host.Choose(dropdown, 2);
            Assert.Equal("Ferns", caption.text);
            Assert.True(correct.gameObject.activeSelf);
            Assert.False(wrong.gameObject.activeSelf);
            Assert.True(item.completed);
            Assert.False(dropdown.interactable);
            Assert.Equal(1, done);

            // The dropdown is locked by now, so picking Conifers leaves the caption on Ferns and
            // onDone still at one.
            Host.Choose(dropdown, 3);
            Assert.Equal("Ferns", caption.text);
            Assert.Equal(1, done);
        }
    }
}
