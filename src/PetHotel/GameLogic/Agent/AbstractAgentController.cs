/*
 * Base controller that ties one agent record to one agent, passes animation requests on to the
 * agent and, on disposal, clears the Controller property on both.
 */
using System;
using PetHotel.GameLogic.Minigames;
using PetHotel.GameLogic.Minigames.Statemachine;

namespace PetHotel.GameLogic.Agent
{
	public abstract class AbstractAgentController : IAgentController, IDisposable, IMinigameTarget
	{
		public abstract MinigameRuntime CurrentMinigameRuntime { get; set; }

		public IAgentRecord Record { get; private set; }
		public IAgent Agent { get; private set; }


		public AbstractAgentController(AbstractAgentRecord record, IAgent agent)
		{
			this.Record = record;
			this.Agent = agent;
		}

		/// <summary>
		/// Lets a controller reference stand directly in a condition, with null converting to
		/// false.
		/// </summary>
		public static implicit operator bool(AbstractAgentController obj)
		{
			return obj != null;
		}

		/// <summary>
		/// With the false operator, this lets the type take part in &amp;&amp; and || tests.
		/// </summary>
		public static bool operator true(AbstractAgentController obj)
		{
			return obj != null;
		}

		public static bool operator false(AbstractAgentController obj)
		{
			return obj == null;
		}
		public virtual void TriggerAnimation(string trigger, int index = -1)
		{
			this.Agent.TriggerAnimation(trigger, index);
		}
		public virtual void PlayAnimation(string name, int index = -1)
		{
			this.Agent.PlayAnimation(name, index);
		}
		/// <summary>
		/// Null record or agent is skipped.
		/// </summary>
		public virtual void Dispose()
		{
			if (Record != null)
				Record.Controller = null;
			if (Agent != null)
				Agent.Controller = null;
		}
	}
}
