/*
 * While the object named plate stays inside this trigger, grows the two ironMagnatted objects
 * frame by frame. Once the first one passes its size limit, it disables the plate, swaps
 * itemMat[0] for itemMat[1], enables emptyPlate and shows a robot message.
 */
using UnityEngine;
using Template;
namespace Separation_of_a_mixture_of_more_than_two_substances
{
    public class MagnittecManager : MonoBehaviour
    {
        public GameObject[] ironMagnatted;
		public GameObject[] itemMat;
		public string plate;
		private float size;

		public BoxCollider plateCollider;
		public BoxCollider emptyPlate;

		private void OnTriggerStay(Collider other)
		{ 
			if (other.name.Equals(plate))
			{
				ironMagnatted[0].SetActive(true);
				ironMagnatted[1].SetActive(true);
				if (ironMagnatted[0].transform.localScale.magnitude <= 3)
					if (ironMagnatted[1].transform.localScale.magnitude <= 3)
					{
						// size advances six times per frame, by 0.032 * deltaTime each time, so
						// the axes differ slightly and size grows by 0.192 * deltaTime per frame.
						// Growth stops once a scale's magnitude passes 3, which is about 1.73 on
						// each axis.
						ironMagnatted[0].transform.localScale = new Vector3(size += 0.032f * Time.deltaTime, size += 0.032f * Time.deltaTime, size += 0.032f * Time.deltaTime);
						ironMagnatted[1].transform.localScale = new Vector3(size += 0.032f * Time.deltaTime, size += 0.032f * Time.deltaTime, size += 0.032f * Time.deltaTime);

					}



				if (ironMagnatted[0].transform.localScale.magnitude > 3)
					if (ironMagnatted[0].transform.localScale.magnitude > 3)
					{
						plateCollider.enabled = false;
						MessageRobot.instance.ShowTextMessageWithSizeEXPType("mag", false, 3, MessageSize.Samll, ExpiremntType.Instruction);
						itemMat[0].SetActive(false);
						itemMat[1].SetActive(true);
						emptyPlate.enabled = true;

					}

			}


		}

	}
}
