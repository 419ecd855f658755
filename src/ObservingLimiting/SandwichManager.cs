using DG.Tweening;
using UnityEngine;
using Template;
using UnityEngine.Events;

namespace ObservingLimiting
{
	/// <summary>
	/// sandwich manager.
	/// it used with plate which had same index
	/// </summary>
	public class SandwichManager : MonoBehaviour
	{
		/// <summary>
		/// array of finished plates, which connect to stock with a specific index
		/// </summary>
		public GameObject[] plates, doneSandwiches;
		/// <summary>
		/// the ready of plat which used to check when sandwish have is ready
		/// </summary>
		bool sandwichIsReady;
		/// <summary>
		/// when a plate is ready it will increment by one index
		/// </summary>
		int sandwichesCounter = 0;
		public UnityEvent[] onDoneSandwiches;

		// Update is called once per frame
		void Update()
		{
			// Polls the current plate each frame. plates and onDoneSandwiches need at least as
			// many entries as doneSandwiches.
			if (sandwichesCounter < doneSandwiches.Length)
			{
				sandwichIsReady = plates[sandwichesCounter].gameObject.GetComponent<StackManager>().sandwichIsReady;
				if (sandwichIsReady)
				{
					Once();
				}
			}
		}
		/// <summary>
		/// function with one shot only and it will active done sandwich
		/// after the sandwich is ready 
		/// </summary>
		public void Once()
		{
			if (sandwichesCounter < doneSandwiches.Length)
			{
				// The plate's flag is cleared first so the next frame does not complete the same
				// sandwich again.
				sandwichIsReady = false;
				plates[sandwichesCounter].gameObject.GetComponent<StackManager>().sandwichIsReady = sandwichIsReady;
				doneSandwiches[sandwichesCounter].SetActive(true);
				plates[sandwichesCounter].SetActive(false);
				onDoneSandwiches[sandwichesCounter].Invoke();
				sandwichesCounter++;
				// The next plate is shown only while sandwiches remain. The step is completed
				// once, when the counter reaches the length and polling stops.
				if (sandwichesCounter < doneSandwiches.Length)
					plates[sandwichesCounter].SetActive(true);

				if (sandwichesCounter == doneSandwiches.Length) 
				{
					StepsOrderTemplate.instance.SetStepCompleted();
				} 
			}
		}

	}
}
