/*
 * The condition holds only when the referenced object is an AudioObjectComponent whose IsPaused is
 * true; a missing object or any other type gives false.
 */
using System;
using UnityEngine;

namespace elbeRo.Statemachine.Conditions.Audio
{
	[AddComponentMenu("Audio/Is Paused")]
	public sealed class IsPaused : AbstractAudioCondition
	{
		[SerializeField]
		[ParameterAttribute(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private ObjectParameter audio;

		public override bool Validate()
		{
			if(audio.Value && audio.Value is AudioObjectComponent)
				return (audio.Value as AudioObjectComponent).IsPaused;
			return false;
		}
	}
}
