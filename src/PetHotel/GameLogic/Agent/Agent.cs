/*
 * Agent contracts: an agent exposes its controller, its transform and animation calls, and a
 * record holds a controller. AbstractAgentRecord routes the interface's Controller to a protected
 * property, so each record can expose a controller of its own type.
 */
using UnityEngine;

namespace PetHotel.GameLogic.Agent
{
	public interface IAgentController
	{
	}

	public interface IAgentRecord
	{
		IAgentController Controller { get; set; }
	}

	public interface IAgent
	{
		IAgentController Controller { get; set; }

		Transform Transform { get; }

		void TriggerAnimation(string trigger, int index);

		void PlayAnimation(string name, int index);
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
