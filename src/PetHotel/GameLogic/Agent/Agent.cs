using UnityEngine;

namespace PetHotel.GameLogic.Agent
{
	/// <summary>
	/// Joins a saved agent record to its agent in the scene.
	/// </summary>
	public interface IAgentController
	{
	}

	public interface IAgentRecord
	{
		IAgentController Controller { get; set; }
	}

	/// <summary>
	/// The scene object of an agent.
	/// </summary>
	public interface IAgent
	{
		IAgentController Controller { get; set; }

		Transform Transform { get; }

		void TriggerAnimation(string trigger, int index);
	}

	public abstract class AbstractAgentRecord : AbstractRecord, IAgentRecord
	{
		IAgentController IAgentRecord.Controller
		{
			get { return AgentController; }
			set { AgentController = value; }
		}

		protected abstract IAgentController AgentController { get; set; }
	}
}
