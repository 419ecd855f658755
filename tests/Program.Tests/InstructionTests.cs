/*
 * Tests of the step list: the next, previous and hint buttons, the completion flag, handling at
 * both ends of the list, and steps that other components complete. Each test builds the lab with
 * Lab, passing the steps followed by pairs of a text key and its English text. It starts with
 * PalyNext and checks the board text, button visibility and robot panel after each action. A step
 * given a robotKey makes the robot speak on arrival, and Next does not move past an undone step
 * until SetComplete is called.
 */
using System.Linq;
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class InstructionTests : LabScene
    {
        /// <summary>
        /// Arriving at step 1 shows its Careful message, which is gone by 3.5 s. Next on that
        /// undone step keeps the board and shows the AlertInstruction text. After SetComplete, Next
        /// reaches the last step, hides itself and shows panels[6]. Previous from there brings Next
        /// back.
        /// </summary>
        [Fact]
        public void NextAndPreviousWalkTheStepsAndTheRobotWarnsWhileAStepIsUndone()
        {
            Lab(new[] { Step("Welcome to the lab", auto: true), Step("Pour the acid into the beaker", robotKey: "Careful"), Step("The experiment is over") },
                "Careful", "Take care with the acid", "AlertInstruction", "Finish this step first");
            ExpirmentDataManager.instance.ExpiremntType = ExpiremntType.Instruction;
            ListInstructionsManager.instance.PalyNext();
            Assert.Equal("Welcome to the lab", boardText.text);
            Assert.False(prev.gameObject.activeSelf);

            Host.Click(next);
            Assert.Equal("Pour the acid into the beaker", boardText.text);
            Assert.True(prev.gameObject.activeSelf);
            Assert.True(robotPanel.activeSelf);
            Assert.Equal("Take care with the acid", robotText.text);
            Host.Seconds(3.5f);
            Assert.False(robotPanel.activeSelf);

            Host.Click(next);
            Assert.Equal("Pour the acid into the beaker", boardText.text);
            Assert.Equal("Finish this step first", robotText.text);

            ListInstructionsManager.instance.SetComplete();
            Host.Click(next);
            Assert.Equal("The experiment is over", boardText.text);
            Assert.False(next.gameObject.activeSelf);
            Assert.True(panels[6].activeSelf);

            Host.Click(prev);
            Assert.Equal("Pour the acid into the beaker", boardText.text);
            Assert.True(next.gameObject.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// In WithoutInstruction mode the board shows the start text in place of the step, and each
        /// hint reveals the current step. The count reads 2 after the first hint and stays 2 after
        /// a second hint on the same step. After hints on steps 2 and 3 it reaches 0, consistent
        /// with three hints in all, and the button is disabled. Going back to step 0 hides the hint
        /// button, and returning to step 1 hides the step text again.
        /// </summary>
        [Fact]
        public void WithoutInstructionsEachHintRevealsItsStepOnceUntilTheyRunOut()
        {
            Lab(new[] { Step("Welcome to the lab", auto: true), Step("Pour the acid"), Step("Heat the beaker"), Step("Weigh the salt"), Step("The end") },
                "StartEpxText", "Start the experiment");
            SettingsManager.instance.ExpType = SettingsManager.ExpirmentType.All;
            ExpirmentDataManager.instance.ExpiremntType = ExpiremntType.WithoutInstruction;
            ListInstructionsManager.instance.PalyNext();
            Assert.False(hintObject.activeSelf);

            Host.Click(next);
            Assert.Equal("Start the experiment", boardText.text);
            Assert.True(hintObject.activeSelf);
            Host.Click(hint);
            Assert.Equal("Pour the acid", boardText.text);
            Assert.Equal("2", hintCount.text);
            Host.Click(hint);
            Assert.Equal("2", hintCount.text);

            Host.Click(prev);
            Assert.Equal("Welcome to the lab", boardText.text);
            Assert.False(hintObject.activeSelf);
            Host.Click(next);
            Assert.Equal("Start the experiment", boardText.text);

            // Each pass completes the current step, moves on and spends one hint: step 2 brings
            // the count to 1, and step 3 to 0.
            for (int step = 2; step <= 3; step++)
            {
                ListInstructionsManager.instance.SetComplete();
                Host.Click(next);
                Host.Click(hint);
            }
            Assert.Equal("Weigh the salt", boardText.text);
            Assert.Equal("0", hintCount.text);
            Assert.False(hint.interactable);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Previous on step 0 must leave the index at 0.
        /// </summary>
        [Fact]
        public void AtTheEndsOfTheListPreviousStaysOnTheFirstAndDoingTheLastStepEndsTheExperiment()
        {
            Lab(new[] { Step("Welcome to the lab", auto: true), Step("Pour the acid"), Step("Write the result") });
            SetUserStatisticsManager statistics = Make<SetUserStatisticsManager>("Statistics");
            statistics.timer1 = Timer1.instance;
            statistics.gameObject.SetActive(true);
            ExpirmentDataManager.instance.ExpiremntType = ExpiremntType.Instruction;
            ListInstructionsManager list = ListInstructionsManager.instance;
            list.PalyNext();
            list.PrevInstruction();
            Assert.Equal(0, list.currentIndex);
            Assert.Equal("Welcome to the lab", boardText.text);
            Host.Click(next);
            list.SetComplete();
            Host.Click(next);

            // The steps order does the last step as it does every other one.
            list.instructionsLanguages[1].instructions[2].completed = true;
            // Moving past the last step (index 2 to 3) and playing index 3 must pull the index
            // back to 2 while ending the experiment. FinalInstruction becomes 3, Progress becomes
            // 100, and the last step's text stays on the board.
            list.currentIndex++;
            list.PalyInstruction(list.currentIndex);
            Assert.True(panels[6].activeSelf);
            Assert.Equal(2, list.currentIndex);
            Assert.Equal(3, ExpirmentDataManager.instance.FinalInstruction);
            Assert.Equal(100, ExpirmentDataManager.instance.Progress);
            Assert.Equal("Write the result", boardText.text);

            // Next on the last step, as a steps order that moves on by itself calls it, keeps the end.
            list.PalyNextInstruction();
            Assert.Equal(2, list.currentIndex);
            Assert.True(panels[6].activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// The counted event is tied to step 1 with maxCount 2. The first Check leaves the board on
        /// step 1; the second completes step 1, and the CellDivision steps order moves to step 2.
        /// </summary>
        [Fact]
        public void ACountedActionDoneEnoughTimesCompletesTheStepOfADerivedStepsOrder()
        {
            Lab(new[] { Step("Welcome", auto: true), Step("Put two cells on the slide"), Step("Look through the microscope") });
            LabTest.On(Make<EventsManager>("EventsManager"));
            LabTest.On(LabTest.Serialized(Make<ListExperimentObjects>("Tools")));
            CellDivision.StepsOrderManager order = Make<CellDivision.StepsOrderManager>("StepsOrder");
            order.steps = new[] { new StepOrderElement(), new StepOrderElement(), new StepOrderElement() };
            LabTest.On(LabTest.Serialized(order));
            EventNextWithCount cells = Make<EventNextWithCount>("Cells");
            (cells.maxCount, cells.stepIndex) = (2, 1);
            LabTest.On(cells);
            Host.Frame();
            ListInstructionsManager.instance.PalyNext();
            Host.Click(next);

            cells.Check();
            Host.Frame();
            Assert.Equal("Put two cells on the slide", boardText.text);
            cells.Check();
            Host.Frame();
            Assert.Equal("Look through the microscope", boardText.text);
            Assert.True(order.steps[1].stepCompleted);
            Assert.Empty(Host.Exceptions);
        }

        /// <summary>
        /// Thirteen steps start at index 11, and no EventsManager is made here. Clicking afterDays
        /// must disable it at once. Within 3.5 s the drawer must reach the second MovmentElement's
        /// point at (0, 0, 1), the step must be Completed and the robot must show the
        /// NotifyCanGoNext text.
        /// </summary>
        [Fact]
        public void AfterDaysOnTheLastStepClosesTheDrawerAndLetsTheStudentGoOnWithoutAnEventsManager()
        {
            Lab(Enumerable.Range(0, 13).Select(i => Step("Step " + i)).ToArray(), "NotifyCanGoNext", "You can go to the next step");
            ListInstructionsManager.instance.currentIndex = 11;
            temperature_growth_bread.ToastChanges toast = Make<temperature_growth_bread.ToastChanges>("Toast");
            (toast.afterDays, toast.afterDaysEN) = (Make<Button>("AfterDays"), Make<Button>("AfterDaysEn"));
            toast.drawer = new GameObject("Drawer");
            Transform closed = new GameObject("Closed").transform;
            closed.position = new Vector3(0, 0, 1);
            // The first element is left empty; only the second has a target point and an endMove
            // event.
            toast.drawer.AddComponent<MoveToPoint>().movmentElements = new[] { new MovmentElement(), new MovmentElement { movePoint = closed, endMove = new UnityEvent() } };
            LabTest.On(LabTest.Serialized(toast));
            LabTest.On(toast.afterDays);
            Host.Frame();

            Host.Click(toast.afterDays);
            Assert.False(toast.afterDays.interactable);
            Host.Seconds(3.5f);
            Near(closed.position, toast.drawer.transform.position);
            Assert.True(ListInstructionsManager.instance.Completed);
            Assert.Equal("You can go to the next step", robotText.text);
            Assert.Empty(Host.Exceptions);
        }
    }
}
