/*
 * Awake points both static instance fields at this component, so the last one to wake overwrites
 * earlier ones.
 */
using UnityEngine;

using Template;

namespace ElectricMotor
{
	public class StepsOrderManager : StepsOrderTemplate
	{
		public static StepsOrderManager instance;
		void Awake()
		{
			instance = this;
			StepsOrderTemplate.instance = this;
		}

	}
}
