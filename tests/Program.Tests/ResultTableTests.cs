/*
 * Tests the lab's table input checks inside a LabScene. The tests cover single cells that compare
 * a typed number with a value or a range, table panels whose close button completes a step only
 * once their fields are filled, a group that warns through the robot panel while a field is empty,
 * and the day table of the banana peel lab. Lab takes the steps and, where given, a message key
 * with its text, which the tests then expect in robotText.
 */
using System.Linq;
using BananaPeel_JO_276;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Validate;
using Xunit;

namespace Program.Tests
{
    public class ResultTableTests : LabScene
    {
        /// <summary>
        /// The Image gives the field a graphic, whose colour the checks read through image.
        /// </summary>
        static TMP_InputField Field(string name)
        {
            TMP_InputField field = Make<TMP_InputField>(name);
            field.gameObject.AddComponent<Image>();
            return field;
        }

        /// <summary>
        /// All cells share one back object, and each cell gets its own done event. maxNum is 2, and
        /// the mass check below expects the second wrong value to be replaced by the right one.
        /// </summary>
        ValidateInputField Cell(string name, GameObject back)
        {
            ValidateInputField cell = Field(name).gameObject.AddComponent<ValidateInputField>();
            cell.done = new UnityEvent();
            cell.backButton = back;
            cell.maxNum = 2;
            cell.haveMessage = true;
            cell.showColor = true;
            cell.notCorrectRobotMessage = "";
            return cell;
        }

        /// <summary>
        /// Density accepts exactly 1, and mass accepts anything from 9.5 to 10.5. Text that is not
        /// a number is not counted as a try and leaves the back object hidden. Values are shown
        /// with two whole digits and two decimals, so 1 becomes 01.00. A right value turns green,
        /// locks the field and raises done. A wrong one turns red and shows the IncorrectAnswer
        /// text.
        /// </summary>
        [Fact]
        public void TypedValuesAreCheckedColouredAndTheRightOneFilledInWhenTheTriesRunOut()
        {
            Lab(new[] { Step("Fill in the table") }, "IncorrectAnswer", "Try again");
            GameObject back = new GameObject("Back");
            ValidateInputField density = Cell("Density", back), mass = Cell("Mass", back);
            density.correctNumber = 1f;
            mass.isRange = true;
            mass.minCorrectNumber = 9.5f;
            mass.maxCorrectNumber = 10.5f;
            mass.correctNumber = 10f;
            int done = 0;
            foreach (var cell in new[] { density, mass })
            {
                cell.done.AddListener(() => done++);
                cell.gameObject.SetActive(true);
            }
            Host.Frame();
            TMP_InputField densityField = density.tMP_InputField, massField = mass.tMP_InputField;

            Host.Type(densityField, "one");
            Assert.Equal(0, density.tryNum);
            Assert.False(back.activeSelf);
            // Three backspaces clear "one" before the 1 is typed.
            Host.Type(densityField, "\b\b\b1");
            Assert.Equal("01.00", densityField.text);
            Assert.Equal(Color.green, densityField.image.color);
            Assert.True(densityField.readOnly);
            Assert.True(back.activeSelf);

            Host.Type(massField, "12");
            Assert.Equal("12.00", massField.text);
            Assert.Equal(Color.red, massField.image.color);
            Assert.Equal("Try again", robotText.text);
            Assert.False(massField.readOnly);
            // Five backspaces clear "12.00". The 8 is the second wrong value, so the field is
            // filled with correctNumber 10, turns green, locks and raises done, which brings the
            // count to 2.
            Host.Type(massField, new string('\b', 5) + "8");
            Assert.Equal("10.00", massField.text);
            Assert.Equal(Color.green, massField.image.color);
            Assert.True(massField.readOnly);
            Assert.Equal(2, done);
            // The field is read-only now, so the 9 changes nothing and done is not raised again.
            Host.Type(massField, "9");
            Assert.Equal("10.00", massField.text);
            Assert.Equal(2, done);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// On "Name the cell" the close button checks inputField alone, and on "Measure it" it
        /// checks both inputFields. Closing with a field empty leaves the step open. Once all are
        /// filled, close locks them, shows the NotifyCanGoNext text, and next moves on.
        /// </summary>
        [Fact]
        public void CloseButtonCompletesATableStepOnlyWhenEveryFieldIsFilled()
        {
            var steps = Enumerable.Range(0, 5).Select(i => Step("Look " + i, auto: true)).Concat(new[] { Step("Name the cell"), Step("Measure it"), Step("The end") }).ToArray();
            Lab(steps, "NotifyCanGoNext", "You can go on");
            Cell_comparison.TablePanel table = Make<Cell_comparison.TablePanel>("TablePanel");
            table.inputField = Field("Name");
            table.inputFields = new[] { Field("Width"), Field("Length") };
            table.input_Fields = new TMP_InputField[0];
            table.closeTablet = Make<Button>("Close");
            foreach (Component c in new Component[] { table.inputField, table.inputFields[0], table.inputFields[1], table.closeTablet, table }) c.gameObject.SetActive(true);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            for (int i = 0; i < 5; i++) Host.Click(next);
            Assert.Equal("Name the cell", boardText.text);

            Host.Click(table.closeTablet);
            Host.Click(next);
            Assert.Equal("Name the cell", boardText.text);
            Host.Type(table.inputField, "Onion");
            Host.Click(table.closeTablet);
            Assert.True(table.inputField.readOnly);
            Assert.Equal("You can go on", robotText.text);
            Host.Click(next);
            Assert.Equal("Measure it", boardText.text);

            Host.Type(table.inputFields[0], "12");
            Host.Click(table.closeTablet);
            // One filled field out of two is not enough, and the filled one stays editable.
            Assert.False(table.inputFields[0].readOnly);
            Host.Type(table.inputFields[1], "30");
            Host.Click(table.closeTablet);
            Assert.True(table.inputFields.All(f => f.readOnly));
            Host.Click(next);
            Assert.Equal("The end", boardText.text);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// While one field is filled and the other is empty, the robot panel shows the FillAll text
        /// and is gone again by 0.5 seconds. Filling the second field raises allDone once with no
        /// message, and later typing neither raises it again nor brings the message back.
        /// </summary>
        [Fact]
        public void AGroupsMessageShowsWhileAFieldIsEmptyAndNotOnceEveryFieldIsFilled()
        {
            Lab(new[] { Step("Write what you see") }, "FillAll", "Fill in every field");
            ValidateForGroupInputField group = Make<ValidateForGroupInputField>("Group");
            // There are no number-checking cells here, only fields that accept any value.
            group.validateInputFields = new ValidateInputField[0];
            group.validateInputFieldAnyValue = new[] { Field("Colour"), Field("Smell") };
            group.allDone = new UnityEvent();
            group.notCorrectRobotMessageKey = "FillAll";
            group.haveMessage = true;
            int done = 0;
            group.allDone.AddListener(() => done++);
            foreach (Component c in group.validateInputFieldAnyValue.Append<Component>(group)) c.gameObject.SetActive(true);
            Host.Frame();
            TMP_InputField colour = group.validateInputFieldAnyValue[0], smell = group.validateInputFieldAnyValue[1];

            Host.Type(colour, "Brown");
            Assert.True(robotPanel.activeSelf);
            Assert.Equal("Fill in every field", robotText.text);
            Host.Seconds(0.5f);
            Assert.False(robotPanel.activeSelf);

            Host.Type(smell, "Sour");
            Assert.Equal(1, done);
            Assert.False(robotPanel.activeSelf);
            Host.Type(colour, "ish");
            Assert.False(robotPanel.activeSelf);
            Assert.Equal(1, done);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Sixteen automatic steps lead to "Write day one". A ListExperimentObjects and a
        /// StepsOrderTemplate with one StepOrderElement per step are switched on through LabTest
        /// before the table. Closing with only the bag count filled keeps the DayOne button and the
        /// step. Closing with both fields filled hides the button and moves the board to the next
        /// step.
        /// </summary>
        [Fact]
        public void ClosingTheTableHidesTheDayButtonAndCompletesTheStepOnlyWhenAllTheDaysFieldsAreFilled()
        {
            var steps = Enumerable.Range(0, 16).Select(i => Step("Look " + i, auto: true)).Concat(new[] { Step("Write day one"), Step("Throw the bags for day two") }).ToArray();
            Lab(steps);
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            StepsOrderTemplate order = Make<StepsOrderTemplate>("StepsOrder");
            order.steps = steps.Select(s => LabTest.Serialized(new StepOrderElement())).ToArray();
            LabTest.On(LabTest.Serialized(order));
            Button dayOne = Make<Button>("DayOne");
            ChangeThrowDays days = Make<ChangeThrowDays>("ChangeThrowDays");
            // Both day entries hold the same dayOne button, so the check sees it hidden whichever
            // entry the table uses.
            days.daysButtons = new[] { new BananaPeel_JO_276.Buttons { buttons = new[] { dayOne } }, new BananaPeel_JO_276.Buttons { buttons = new[] { dayOne } } };
            TabelUI table = Make<TabelUI>("Table");
            table.closeButton = Make<Button>("Close");
            table.changeThrow = days;
            table.bags = new GameObject[0];
            table.fields = new TableFields { inputFieldDayOne = new[] { Field("Bags"), Field("Weight") } };
            TMP_InputField bags = table.fields.inputFieldDayOne[0], weight = table.fields.inputFieldDayOne[1];
            foreach (Component c in new Component[] { dayOne, table.closeButton, bags, weight, table }) c.gameObject.SetActive(true);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            for (int i = 0; i < 16; i++) Host.Click(next);
            Assert.Equal("Write day one", boardText.text);

            Host.Type(bags, "3");
            Host.Click(table.closeButton);
            Assert.True(dayOne.gameObject.activeSelf);
            Assert.Equal("Write day one", boardText.text);

            Host.Type(weight, "120");
            Host.Click(table.closeButton);
            Assert.False(dayOne.gameObject.activeSelf);
            Assert.Equal("Throw the bags for day two", boardText.text);
            Assert.Empty(Host.Exceptions);
        }
    }
}
