// Stand-in for the Unity Standard Assets' cross-platform input (UnityStandardAssets.CrossPlatformInput):
// axes read through the active input method: the hardware one reads the engine stand-in's Input; the touch one
// reads the on-screen controls' virtual axes, of which the project has none, so they rest at 0.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public enum ActiveInputMethod { Hardware, Touch }

        static readonly VirtualInput hardwareInput = new HardwareInput();
        static readonly VirtualInput touchInput = new TouchInput();
        static VirtualInput activeInput = hardwareInput;

        static CrossPlatformInputManager()
        {
            StandIn.Host.resets.Add(() => activeInput = hardwareInput);
        }

        public static void SwitchActiveInputMethod(ActiveInputMethod inputMethod)
        {
            activeInput = inputMethod == ActiveInputMethod.Touch ? touchInput : hardwareInput;
        }

        public static float GetAxis(string name) => activeInput.GetAxis(name);
    }

    /// <summary>Where the axes come from: the hardware, or the on-screen controls.</summary>
    public abstract class VirtualInput
    {
        public abstract float GetAxis(string name);
    }

    class HardwareInput : VirtualInput
    {
        public override float GetAxis(string name) => Input.GetAxis(name);
    }

    /// <summary>The on-screen sticks and buttons: the project has none, so every axis rests at 0.</summary>
    class TouchInput : VirtualInput
    {
        public override float GetAxis(string name) => 0f;
    }
}
