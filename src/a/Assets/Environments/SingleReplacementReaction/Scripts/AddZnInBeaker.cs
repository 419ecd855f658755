/*
 * Animates tongs carrying zinc pieces into the beaker. Filling plays the tong animation and hides
 * the next zinc piece. Emptying stops the animation, plays sound clip 0 and advances the counter
 * shown on zincCount.
 */
using UnityEngine;
using TMPro;
using Template;

namespace SingleReplacementReaction
{
	public class AddZnInBeaker : MonoBehaviour
	{
		public GameObject[] zinc;

		public TextMeshPro zincCount;

		Animator tongAnimation;

		int count;

		void Start()
		{
			tongAnimation = GetComponent<Animator>();
		}

        public void OnFillTong()
		{
			tongAnimation.SetBool("play", true);
			tongAnimation.Play("TongAnimation");
			// count advances only in OnEmptyTong, so fills and empties must alternate, and zinc
			// needs more entries than completed empties.
			zinc[count].SetActive(false);

			XAPISender.instance.SendLRSEvent("Filled tong with zinc" , "http://adlnet.gov/expapi/verbs/completed" , string.Empty);
		}

		public void OnEmptyTong()
		{
			tongAnimation.SetBool("play", false);
			SoundSceneManager.instance.PlayClip(0);
			count++;
			zincCount.text = count + "";
		}

		private void OnMouseDown()
		{
			XAPISender.instance.SendLRSEvent("Tong Picked Up " , "http://adlnet.gov/expapi/verbs/completed" , string.Empty);
		}
	}
}
