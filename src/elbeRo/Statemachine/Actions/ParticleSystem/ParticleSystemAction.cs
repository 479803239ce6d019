/*
 * On state entry, caches the first ParticleSystem found on the target GameObject or its children
 * for subclasses; with no target set, the cached value is left as it was.
 */
using elbeRo.Statemachine.Actions.GameObject;
using UnityEngine;

namespace elbeRo.Statemachine.Actions.ParticleSystem
{
	[AddComponentMenu("")]
	public class ParticleSystemAction : AbstractGameObjectAction, IStatemachineAction
	{
		protected UnityEngine.ParticleSystem particleSystem;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(gameObject.Value)
				particleSystem = gameObject.Value.GetComponentInChildren<UnityEngine.ParticleSystem>();
		}
	}
}
