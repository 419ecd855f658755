/*
 * Checks liquid filling in two Detecting Fats pipes, after a camera, an FPS manager and the UI
 * panels are set up. Pipe builds a Pip with an animator and a liquid blend renderer. On the same
 * object it adds a FillingSolotion whose after-reaction blend targets 60 at speed 30. The test
 * pours 20 into both pipes and samples the blend weights, the mask image and the shaking flag over
 * time. It expects only the pipe flagged isPip2 to fill its after-reaction blend.
 */
using DetectingFats;
using StandIn;
using Template;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class PipesTests : SceneTest
    {
        /// <summary>A Detecting Fats pipe: its liquid's blend shape, its animator and, on the same object, the after-reaction blend filled to 60 in the scene.</summary>
        static Pip Pipe(string name, bool isPip2)
        {
            Pip pip = Make<Pip>(name);
            pip.gameObject.AddComponent<Animator>();
            pip.fillSolotion = new GameObject(name + "Liquid").AddComponent<SkinnedMeshRenderer>();
            pip.animName = "Shake";
            pip.boolName = "isShaking";
            pip.isPip2 = isPip2;
            FillingSolotion blend = pip.gameObject.AddComponent<FillingSolotion>();
            blend.fillSolotion = new GameObject(name + "AfterReaction").AddComponent<SkinnedMeshRenderer>();
            blend.fullAmmountFill = 60f;
            blend.fillingSpeed = 30f;
            pip.gameObject.AddComponent<Beaker>();
            pip.gameObject.SetActive(true);
            return pip;
        }

        [Fact]
        public void EthanolPouredIntoPip2RisesThenItsAfterReactionBlendFillsButPip1sDoesNot()
        {
            UIReferncePanels ui = Make<UIReferncePanels>("UIReferncePanels");
            ui.helperPanel = new GameObject("Helper");
            ui.helperPanelButton = Make<Button>("HelperButton").gameObject;
            ui.mainLocalPanel = Make<RectTransform>("MainLocal").gameObject;
            ui.startLaodingPanel = new GameObject("Loading");
            ui.maskImg = new GameObject("Mask");
            // The mask starts hidden so the test can see the pour turn it on and later off.
            ui.maskImg.SetActive(false);
            ui.timerThroughExp = new GameObject("Timer");
            ui.pointPanel = new GameObject("Points");
            Camera camera = Make<Camera>("MainCamera");
            camera.gameObject.AddComponent<CameraMovement>();
            CameraFucosOnObject focus = camera.gameObject.AddComponent<CameraFucosOnObject>();
            focus.focusOn = new GameObject("PipesView");
            focus.init = new GameObject("TableView").transform;
            FPSManager fps = Make<FPSManager>("FPSManager");
            fps.mainCamera = camera;
            fps.fpsCamera = new GameObject("FpsCamera");
            fps.mainSceneCamera = new[] { camera.gameObject };
            fps.mainSceneIcons = new Sprite[1];
            fps.cameraImg = Make<Image>("CameraIcon");
            foreach (Component c in new Component[] { ui, ui.helperPanelButton.transform, camera, fps, fps.cameraImg }) c.gameObject.SetActive(true);
            Pip pip1 = Pipe("Pip1", false);
            Pip pip2 = Pipe("Pip2", true);
            Host.Frame();

            // Both pipes get 20; after 2 seconds pip2's liquid is about halfway, near 10, with the
            // mask up and the shake animation running.
            pip1.IncreaseFill(20f);
            pip2.IncreaseFill(20f);
            Host.Seconds(2f);
            Assert.InRange(pip2.fillSolotion.GetBlendShapeWeight(0), 9f, 11f);
            Assert.True(ui.maskImg.activeSelf);
            Assert.True(pip2.pipAnim.GetBool("isShaking"));
            // By 4.8 seconds both liquids are at 20, pip2's after-reaction blend has reached 60
            // and pip1's is still 0, while the mask is still up.
            Host.Seconds(2.8f);
            Assert.InRange(pip2.fillSolotion.GetBlendShapeWeight(0), 20f, 20.5f);
            Assert.InRange(pip1.fillSolotion.GetBlendShapeWeight(0), 20f, 20.5f);
            Assert.InRange(pip2.GetComponent<FillingSolotion>().fillSolotion.GetBlendShapeWeight(0), 60f, 61f);
            Assert.Equal(0f, pip1.GetComponent<FillingSolotion>().fillSolotion.GetBlendShapeWeight(0));
            Assert.True(ui.maskImg.activeSelf);
            // Half a second later the mask is gone and the shaking flag is cleared.
            Host.Seconds(0.5f);
            Assert.False(ui.maskImg.activeSelf);
            Assert.False(pip2.pipAnim.GetBool("isShaking"));
            Assert.Empty(Host.Exceptions);
        }
    }
}
