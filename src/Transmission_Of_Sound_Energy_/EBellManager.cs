/*
 * Provides animation and sound hooks for the bell setup. EnableTime and IncreaseSoundEffect each
 * schedule a delayed call by method name through Invoke, after 30 and 25 seconds respectively.
 * That call enables step switching, shows the NotifyCanGoNext message and completes the
 * instruction.
 */
using UnityEngine;
using Template;
namespace Transmission_Of_Sound_Energy
{
    public class EBellManager : MonoBehaviour
    {
		public Animator anim;
		public Animator handleAnim;

		public AudioSource handleAudio;
		public AudioSource basee;
		public AudioSource click;
		public AudioClip clip;


		public void StartAnimtion()
		{
			anim.SetBool("IsMoving",true);
		}

		public void StartAnimtion1()
		{
			handleAnim.SetBool("IsRotate", true);
		}

		public void EnableTime()
		{
			// Invoke looks the method up by its string name, so renaming TimeToWait, AudioHandle
			// or IncreaseSound breaks these calls without a compile error.
			Invoke("TimeToWait", 30);
		}


		public void TimeToWait()
        {
			EventsManager.instance.EnableSwitchStepsOrder1();
			MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 2);
			ListInstructionsManager.instance.SetComplete();
        }
		public void AudioTimer()
		{
			Invoke("AudioHandle", 15);
		}

		public void AudioHandle()
		{
			handleAudio.Stop();
		}
		public void IncreaseSoundEffect()
		{
			Invoke("IncreaseSound", 25);
		}
		public void IncreaseSound()
		{
			basee.Play();
			EventsManager.instance.EnableSwitchStepsOrder1();
			MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 2);
			ListInstructionsManager.instance.SetComplete();
		}


		public void ClickSoundEffect()
        {
			click.PlayOneShot(clip);
        }
	}
}
