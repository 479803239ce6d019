/*
 * After the base lookup on state entry, plays the cached particle system, passing includeChildren
 * as the children flag; nothing happens if none was found.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.ParticleSystem
{
	[AddComponentMenu("ParticleSystem/Play")]
	public class ParticleSystemPlay : ParticleSystemAction
	{
		[SerializeField]
		private BoolParameter includeChildren;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(particleSystem)
				particleSystem.Play(includeChildren);
		}
	}
}
