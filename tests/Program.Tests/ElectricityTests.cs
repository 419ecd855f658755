/*
 * Builds small circuit and magnet scenes from plain objects and checks three electricity
 * experiments. In the wire experiment, two draggable wire ends must be fixed to their named
 * terminals. The rule's instruction step must be current and the switch must be closed before the
 * rule's end event lights a lamp. A reset then frees the wires again. A rod charges only while
 * wool moving inside its trigger rubs it, up to a maximum. An electromagnet in a chosen mode pulls
 * metal items up to the mode's limit, but only after a reset delay. The helpers here are reused by
 * the facts, and Instructions is reused by other test classes.
 */
using System.Collections.Generic;
using StandIn;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using WireTemplate;
using Xunit;

namespace Program.Tests
{
    public class ElectricityTests : SceneTest
    {
        /// <summary>The instructions as a scene has them, at the given step.</summary>
        internal static ListInstructionsManager Instructions(int step)
        {
            // The settings object is switched on before the instructions list, which reads
            // language choices from it.
            Make<SettingsManager>("Settings").gameObject.SetActive(true);
            ListInstructionsManager list = Make<ListInstructionsManager>("Instructions");
            // Two language entries, both with empty instruction lists, match the Arabic and
            // English text fields wired below, so step changes have nothing to display.
            list.instructionsLanguages = new[] { new LanguageElments { instructions = new InstructionElement[0] }, new LanguageElments { instructions = new InstructionElement[0] } };
            Set(list, "arText", Make<Text>("ArText").gameObject.AddComponent<AutoLocalization.ArabicText>());
            Set(list, "enText", Make<Text>("EnText"));
            Set(list, "arTextTMP", Make<TextMeshProUGUI>("ArTextTMP"));
            Set(list, "enTextTMP", Make<TextMeshProUGUI>("EnTextTMP"));
            list.gameObject.SetActive(true);
            // The step is written after the list is switched on; the returned list lets a test
            // move to another step later.
            list.currentIndex = step;
            return list;
        }

        static Collider Terminal(string name)
        {
            Collider terminal = new GameObject(name).AddComponent<BoxCollider>();
            terminal.isTrigger = true;
            // TerminalA sits at x = 1 and any other name at x = 2, so a wire end dropped on the
            // wrong terminal is visibly away from its start at the origin.
            terminal.transform.position = new Vector3(name == "TerminalA" ? 1f : 2f, 0f, 0f);
            return terminal;
        }

        // A wire's loose end: dragged by the mouse, sliding back when let go, fixed to the terminal named for it.
        static Collider WireEnd(string name, string terminal, ElectricWire circuit)
        {
            GameObject end = Make<BoxCollider>(name).gameObject;
            end.AddComponent<DragGameObject>();
            end.AddComponent<RepostionObject>();
            ElectricWireInfo info = end.AddComponent<ElectricWireInfo>();
            FixObject fix = end.AddComponent<FixObject>();
            fix.otherName = terminal;
            // Empty arrays stand in for FixObject's optional lists, which leaves otherName as the
            // only thing it matches on.
            fix.otherTriggerNames = new string[0];
            fix.fixPostions = new FixPostion[0];
            fix.postionEvent = new UnityEvent[0];
            Set(fix, "activeObjects", new GameObject[0]);
            Set(fix, "inAactiveObjects", new GameObject[0]);
            fix.objectFixedEvent = new UnityEvent();
            // Fixing the end first flags its wire info as connected and only then asks the circuit
            // to recheck, so the check sees the new state.
            fix.objectFixedEvent.AddListener(() => info.IsConnected = true);
            fix.objectFixedEvent.AddListener(circuit.CheckAllWire);
            end.SetActive(true);
            return end.GetComponent<BoxCollider>();
        }

        static Button3DV1 Switch(ElectricWire circuit)
        {
            GameObject go = new GameObject("Switch");
            // The object is kept off while the audio source and events are added, and switched on
            // only once onEvent is wired.
            go.SetActive(false);
            go.AddComponent<AudioSource>();
            Button3DV1 button = go.AddComponent<Button3DV1>();
            button.onEvent = new UnityEvent();
            button.offEvent = new UnityEvent();
            // Only closing the switch triggers a circuit recheck; offEvent has no listener here.
            button.onEvent.AddListener(circuit.CheckAllWire);
            go.SetActive(true);
            return button;
        }

        static (ElectricWire, Collider, Collider, Button3DV1, GameObject) Circuit(int ruleStep)
        {
            GameObject lamp = new GameObject("LampLight");
            // The lamp starts off and is switched on only by the rule's endRule.
            lamp.SetActive(false);
            ElectricWire circuit = Make<ElectricWire>("Circuit");
            Collider a = WireEnd("WireA", "TerminalA", circuit);
            Collider b = WireEnd("WireB", "TerminalB", circuit);
            // One rule needs both wire ends and is tied to the given instruction step.
            var rule = new RuleWire { wire = new[] { a.gameObject, b.gameObject }, stepIndex = ruleStep, wairDone = new UnityEvent(), endRule = new UnityEvent() };
            rule.endRule.AddListener(() => lamp.SetActive(true));
            circuit.rules = new[] { rule };
            circuit.button3Dv1 = Switch(circuit);
            circuit.gameObject.SetActive(true);
            Host.Frame();
            return (circuit, a, b, circuit.button3Dv1, lamp);
        }

        [Fact]
        public void WiresOnTheirTerminalsAndTheSwitchClosedLightTheLamp()
        {
            Instructions(2);
            var (circuit, a, b, button, lamp) = Circuit(2);
            Collider terminalA = Terminal("TerminalA"), terminalB = Terminal("TerminalB");

            a.transform.position = terminalB.transform.position;    // dropped on the wrong terminal
            // WireA touches TerminalB, whose name does not match its otherName TerminalA.
            Host.TriggerEnter(a, terminalB);
            // Sixty frames give the repositioning time to slide the unfixed end back to the
            // origin.
            Host.Frames(60);
            Assert.False(a.GetComponent<ElectricWireInfo>().isConnected);
            Near(Vector3.zero, a.transform.position);                // slid back to its place

            Host.TriggerEnter(a, terminalA);
            Host.TriggerEnter(b, terminalB);
            Host.Frame();
            // A fixed end can no longer be dragged. With both ends connected at step 2 the rule
            // counts as done, but it waits for the switch.
            Assert.True(a.GetComponent<DragGameObject>().blockDrag);
            Assert.True(circuit.rules[0].isDone);
            Assert.False(lamp.activeSelf);                           // the switch is still open

            Host.Click(button.gameObject);
            // Closing the switch rechecks the circuit, ends the rule, lights the lamp and moves
            // the circuit's index past its only rule.
            Assert.True(lamp.activeSelf);
            Assert.Equal(1, circuit.currentInex);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void RuleWaitsForItsStepAndResetFreesTheDoneRulesWires()
        {
            ListInstructionsManager steps = Instructions(1);
            var (circuit, a, b, button, lamp) = Circuit(2);
            // Here the switch is closed before any wire is placed, which is the reverse of the
            // previous order.
            Host.Click(button.gameObject);                            // switch closed first
            Host.TriggerEnter(a, Terminal("TerminalA"));
            Host.TriggerEnter(b, Terminal("TerminalB"));
            // Both wires are fixed, but step 1 is current and the rule belongs to step 2, so it is
            // not marked done.
            Assert.False(circuit.rules[0].isDone);                   // not this rule's step yet

            steps.currentIndex = 2;
            circuit.CheckAllWire();
            // After the step moves to 2, a manual recheck both completes the rule and ends it at
            // once, because the switch is already on.
            Assert.True(lamp.activeSelf);                            // switch already on: the rule ends at once

            circuit.ResetValues();
            Assert.False(a.GetComponent<ElectricWireInfo>().isConnected);
            Assert.False(b.GetComponent<DragGameObject>().blockDrag);
            // ResetValues disconnects the done rule's wires, unblocks dragging and re-enables
            // their sliding back.
            Assert.True(b.GetComponent<RepostionObject>().enabled);
        }

        [Fact]
        public void RubbingWithWoolChargesTheRodUntilItGlows()
        {
            Collider wool = new GameObject("Wool").AddComponent<BoxCollider>();
            MotionCharge rod = Make<MotionCharge>("Rod");
            Collider rodCollider = rod.gameObject.AddComponent<BoxCollider>();
            rod.targetRenderer = rod.gameObject.AddComponent<MeshRenderer>();
            rod.chargeText = Make<TextMeshProUGUI>("ChargeText");
            rod.woolCollider = wool;
            // With maxCharge 3, the text counts from 0 to 3 and OnCharged fires when 3 is reached.
            rod.maxCharge = 3;
            int charged = 0;
            rod.OnCharge = new UnityEvent();
            rod.OnCharged = new UnityEvent();
            rod.OnCharged.AddListener(() => charged++);
            rod.gameObject.SetActive(true);
            Host.Frame();

            Host.TriggerEnter(rodCollider, wool);
            // Contact alone does not charge the rod; the wool has to move while it is inside the
            // trigger.
            Host.Seconds(0.5f);                                       // wool held still: no charge
            Assert.Equal("0", rod.chargeText.text);
            // Twenty 0.01-unit moves, one per frame, are enough rubbing to reach the maximum of 3.
            for (int i = 0; i < 20; i++)
            {
                wool.transform.position += new Vector3(0.01f, 0f, 0f);
                Host.Frame();
            }
            Assert.Equal("3", rod.chargeText.text);
            Assert.Equal(1, charged);
            // A fully charged rod glows through its material's emission keyword.
            Assert.True(rod.targetRenderer.material.IsKeywordEnabled("_EMISSION"));

            rod.ResetCharge();
            // The charge is reset and the wool leaves before it moves again, so the later movement
            // must not count as rubbing.
            Host.TriggerExit(rodCollider, wool);
            wool.transform.position += Vector3.one;
            Host.Seconds(0.5f);
            Assert.Equal("0", rod.chargeText.text);                  // rubbing stopped when the wool left
            Assert.False(rod.targetRenderer.material.IsKeywordEnabled("_EMISSION"));
        }

        static Collider Item(string name, float x)
        {
            GameObject go = new GameObject(name);
            go.transform.position = new Vector3(x, 0f, 0f);
            // Each item gets a rigidbody, so the magnet can pull it as a physics body.
            go.AddComponent<Rigidbody>();
            return go.AddComponent<BoxCollider>();
        }

        static Electromagnet Magnet(out int[] full)
        {
            Electromagnet magnet = Make<Electromagnet>("Electromagnet");
            magnet.gameObject.AddComponent<BoxCollider>();
            magnet.attractedCountText = Make<TextMeshProUGUI>("Count");
            magnet.resetIndicator = new GameObject("ResetIndicator");
            // A lambda cannot capture an out parameter, so the counter lives in a one-element
            // array that both the caller and the listener share.
            int[] reached = full = new int[1];
            magnet.modes = new List<MagnetMode>
            {
                new MagnetMode { modeName = "Weak", attractForce = 5f, maxObjects = 1, OnActivated = new UnityEvent(), OnMaxAttached = new UnityEvent() },
                new MagnetMode { modeName = "Strong", attractForce = 5f, maxObjects = 2, OnActivated = new UnityEvent(), OnMaxAttached = new UnityEvent() },
            };
            // Only the Strong mode's limit event is counted; Weak mode's limit is left unobserved.
            magnet.modes[1].OnMaxAttached.AddListener(() => reached[0]++);
            foreach (string e in new[] { "OnMagnetEnabled", "OnMagnetDisabled", "OnObjectAttracted", "OnObjectReleased", "OnMaxAttractionsReached", "OnSliderAllStatesCompleted" })
                Set(magnet, e, new UnityEvent());
            magnet.gameObject.SetActive(true);
            Host.Frame();
            return magnet;
        }

        [Fact]
        public void MagnetModePullsMetalUpToItsMaximumAndSliderModeComesOnAfterTheReset()
        {
            Electromagnet magnet = Magnet(out int[] full);
            Collider field = magnet.GetComponent<BoxCollider>();
            Button strong = Make<Button>("StrongButton");
            strong.onClick.AddListener(() => magnet.SetMode(1));
            strong.gameObject.SetActive(true);

            Host.Click(strong);
            // Choosing a mode starts a reset, and the indicator stays off until it ends.
            Assert.False(magnet.resetIndicator.activeSelf);          // waiting while the magnet resets
            Host.Seconds(2.1f);
            Assert.True(magnet.resetIndicator.activeSelf);
            Collider[] items = { Item("Metal1", 1f), Item("Wood", 1f), Item("Metal2", -1f), Item("Metal3", 0.5f) };
            // Items enter the field in array order. The two metal slots go to Metal1 and Metal2,
            // so Metal3 is refused even though it lies closest at x = 0.5.
            foreach (Collider item in items) Host.TriggerEnter(field, item);
            Host.Seconds(1f);

            Assert.Equal("2", magnet.attractedCountText.text);
            // Reaching Strong mode's maximum of 2 fires its limit event once.
            Assert.Equal(1, full[0]);
            Assert.Same(magnet.transform, items[0].transform.parent);
            // An attracted item is parented to the magnet and drawn to within 0.1 of its origin.
            Near(Vector3.zero, items[0].transform.position, 0.1f);
            Assert.Null(items[1].transform.parent);                  // wood is not pulled
            Assert.Null(items[3].transform.parent);                  // the third metal piece finds the magnet full

            // Turning the magnet off releases every attached item and zeroes the count.
            magnet.TurnOff();
            Assert.Equal("0", magnet.attractedCountText.text);
            Assert.Null(items[0].transform.parent);

            // Slider mode goes through the same reset wait as a button-chosen mode.
            magnet.ActivateSliderMode();
            Assert.False(magnet.resetIndicator.activeSelf);
            Host.Seconds(2.1f);
            Assert.True(magnet.resetIndicator.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void UnknownModeIsRefusedAndANewModeDropsTheLoadAndWaitsBeforePulling()
        {
            Electromagnet magnet = Magnet(out _);
            Collider field = magnet.GetComponent<BoxCollider>();
            Collider metal = Item("Metal", 1f);
            magnet.SetMode(1);
            Host.Seconds(2.1f);
            Host.TriggerEnter(field, metal);
            Host.Seconds(0.5f);
            Assert.Equal("1", magnet.attractedCountText.text);

            // Index 7 is beyond the two modes, so it is logged and refused; the attached metal
            // stays and the count stays 1.
            magnet.SetMode(7);
            Host.Seconds(2.1f);
            Assert.Contains(Debug.Lines, l => l.Contains("mode index 7 out of range"));
            Assert.Equal("1", magnet.attractedCountText.text);

            magnet.SetMode(0);
            // A valid new mode drops the current load at once, before its reset has finished.
            Assert.Equal("0", magnet.attractedCountText.text);
            Assert.Null(metal.transform.parent);
            Host.TriggerEnter(field, metal);
            Host.Seconds(1f);
            // The metal re-entered during the reset is not counted one second in; after 2.1 s in
            // all it is pulled again.
            Assert.Equal("0", magnet.attractedCountText.text);       // still resetting
            Host.Seconds(1.1f);
            Assert.Equal("1", magnet.attractedCountText.text);
        }
    }
}
