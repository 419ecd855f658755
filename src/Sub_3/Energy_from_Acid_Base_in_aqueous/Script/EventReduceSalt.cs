/*
 * Shrinks the salt on each spoon fill by dividing its scale by 1.05, leaving about 0.864 of the
 * original size after three fills.
 */
using UnityEngine;
using SpoonCollector;

namespace EndothermicAndExothermicReactions84 {
public class EventReduceSalt : MonoBehaviour {
		[SerializeField]
		Spoon spoon;
		void Start () {
			spoon.onFill.AddListener(Reduce);
		}

		void Reduce () {
			transform.localScale/=1.05f;
		}


	}
}
