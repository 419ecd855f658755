using StandIn;
using Template;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    public class InstructionTests : LabScene
    {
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
    }
}
