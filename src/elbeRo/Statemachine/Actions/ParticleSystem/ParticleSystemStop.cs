/*
 * After the base lookup on state entry, stops the cached particle system, passing includeChildren
 * as the children flag; nothing happens if none was found.
 */
using UnityEngine;

namespace elbeRo.Statemachine.Actions.ParticleSystem
{
	[AddComponentMenu("ParticleSystem/Stop")]
	public class ParticleSystemStop : ParticleSystemAction
	{
		[SerializeField]
		private BoolParameter includeChildren;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(particleSystem)
				particleSystem.Stop(includeChildren);
		}
	}
}
