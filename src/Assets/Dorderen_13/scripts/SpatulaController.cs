/*
 * Runs a looping mix on a dragged spatula once it touches the object named otherName. PlayMix
 * locks dragging and rotation and starts the mix animation, with EndMix passed as its callback.
 * EndMix either restores the tool or starts the mix again. A CorotinePause set up in Start calls
 * AfterMix to play the ice sound and advance each ice cube. ExperimentManager's spatula count and
 * the Timer decide how long the loop continues.
 */
using UnityEngine;
using UnityEngine.Events;
using Template;
namespace FreezingPointDrop_DORDEREN_13
{
	public class SpatulaController : MonoBehaviour
	{
		public RotateObject[] iceCube;
		public string otherName;
		private RepostionObject repostion;
		private DragGameObject dragGame;
		private RotateWhenDrag rotateWhen;
		private SpatulaMixAnmation spatulaMix;
		private bool done = false;

		private AudioSource iceSound;
		CorotinePause corotinePause;

		public bool Done { get => done; set => done = value; }
        public UnityEvent onEnd;
        public bool isMoving;
        public bool IsChangeSpeed { get => isChangeSpeed; set => isChangeSpeed = value; }

        public float changeSpeed;
        bool isChangeSpeed;

        /// <summary>
        /// The CorotinePause is built with 0.5 and AfterMix. Its events are started here and
        /// released in OnDestroy.
        /// </summary>
        private void Start()
		{
			dragGame = GetComponent<DragGameObject>();
			repostion = GetComponent<RepostionObject>();
			rotateWhen = GetComponent<RotateWhenDrag>();
			spatulaMix = GetComponent<SpatulaMixAnmation>();
			iceSound = GetComponent<AudioSource>();
			corotinePause = new CorotinePause(0.5f, AfterMix);
			corotinePause.StartEvents();
		}

		private void OnDestroy()
		{
			corotinePause.OnDestroyEvents();
		}

		private void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.name == otherName)
			{
				PlayMix();
			}
		}
		void PlayMix()
		{
			dragGame.blockDrag = true;
			repostion.activeRepostion = false;
			rotateWhen.enabled = false;

			spatulaMix.PlayMixAnimation(EndMix);
			corotinePause.StartCorotinePause();

           
            // At instruction 8 each spatula reports itself only once. isMoving then stays true, so
            // ExperimentManager.EnableTimer counts it on every later pass.
            if (ListInstructionsManager.instance.currentIndex == 8 && !isMoving)
            {
                isMoving = true;
                ExperimentManager.instance.EnableTimer();
            }

        }
		void AfterMix()
		{
			iceSound.Play();
			foreach (var item in iceCube) item.StartAfter();
		}

		 void EndMix()
		{
			// The mix ends at instruction 5 or once Done has been set from outside. In that case
			// the sound stops, onEnd fires, and dragging, rotation and repositioning are restored.
			if (ListInstructionsManager.instance.currentIndex == 5 || done)
			{
				iceSound.Stop();
				onEnd.Invoke();
				dragGame.blockDrag = false;
				rotateWhen.enabled = true;
				repostion.activeRepostion = true;
				if (EventsManager.instance)
				{
					EventsManager.instance.RepostionTools();
				}
			}
            else
            {
                // Otherwise the mix restarts. It keeps going while the timer runs or while fewer
                // than two spatulas were counted as moving.
                if (Timer.instance.timerIsRunning || ExperimentManager.instance.count < 2)
                {
                    PlayMix();
                }
            }
		}

        /// <summary>
        /// Slows the mix only once. For example, a speedRotation of 90 with changeSpeed 3 becomes
        /// 30, and each ice cube is flagged with speedUpdated.
        /// </summary>
        public void ClickTimer()
        {
            if (!isChangeSpeed)
            {
                IsChangeSpeed = true;

                spatulaMix.speedRotation /= changeSpeed;
                foreach (var item in iceCube) item.speedUpdated = true;
            }

        }
    }
}
