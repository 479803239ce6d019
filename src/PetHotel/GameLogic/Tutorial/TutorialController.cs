/*
 * Links a TutorialRecord and a TutorialBehaviour by giving each a back-reference to this
 * controller; Dispose undoes the link after shutting down the behaviour's state machine.
 */
using elbeRo.Serialization;
using UnityEngine;
using System;

namespace PetHotel.GameLogic.Tutorial
{
	public class TutorialController : IDisposable
	{
	
		public TutorialController(TutorialRecord record, TutorialBehaviour tutorial)
		{
			Tutorial = tutorial;
			Record = record;

			// Both back-references are set only after both properties hold their objects.
			Record.Controller = this;
			Tutorial.Controller = this;		
		}

		public TutorialBehaviour Tutorial { get; private set; }

		/// <summary>
		/// Each access reads through Tutorial, so it always returns Tutorial's current Runtime.
		/// </summary>
		public TutorialRuntime Runtime
		{
			get
			{
				return Tutorial.Runtime;
			}
		}

		public TutorialRecord Record
		{
			get;
			private set;
		}

		/// <summary>
		/// Lets a controller be tested directly as a condition, true when the reference is
		/// non-null.
		/// </summary>
		public static implicit operator bool(TutorialController obj)
		{
			return !object.ReferenceEquals(obj, null);
		}

		public static bool operator true(TutorialController obj)
		{
			return !object.ReferenceEquals(obj, null);
		}

		public static bool operator false(TutorialController obj)
		{
			return object.ReferenceEquals(obj, null);
		}	

	
		public void Dispose()
		{
			if(Record)
			{
				Record.Controller = null;
			}

			if(Tutorial)
			{
				// The shutdown runs before Controller is cleared, so the behaviour still
				// references this controller during it.
				Tutorial.ShutdownStatemachine();			
				Tutorial.Controller = null;
			}
		}
	}
}
