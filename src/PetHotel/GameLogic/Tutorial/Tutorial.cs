/*
 * Runs the tutorial statemachine for the player who has just been initialized. On
 * PlayerInitializedEvent it adds a StatemachineController component, gives it the serialized
 * statemachine, wraps it in a TutorialRuntime, and builds a TutorialController from the player's
 * tutorial record and this behaviour. On PlayerShutdownEvent it disposes Controller if one is set.
 * ShutdownStatemachine separately destroys the statemachine component.
 */
using elbeRo.Statemachine;
using Newtonsoft.Json;
using PetHotel.Events.Player;
using UnityEngine;

namespace PetHotel.GameLogic.Tutorial
{
	public class TutorialRecord : AbstractRecord
	{
		/// <summary>
		/// Left out of the JSON, so a saved tutorial record never carries the live controller.
		/// </summary>
		[JsonIgnore]
		public TutorialController Controller { get; set; }
	}

	public sealed class TutorialRuntime
	{
		public TutorialRuntime(StatemachineController controller)
		{
			Controller = controller;
		}

		public StatemachineController Controller { get; private set; }
	}

	/// <summary>
	/// Runs the tutorial's statemachine for the loaded player, with a TutorialController joining it
	/// to the player's tutorial record.
	/// </summary>
	[AddComponentMenu("PetHotel/Tutorial/Tutorial")]
	public sealed class TutorialBehaviour : MonoBehaviour
	{
		[SerializeField]
		private SerializedStatemachine tutorial;

		public TutorialController Controller { get; set; }

		public TutorialRuntime Runtime { get; private set; }

		public void ShutdownStatemachine()
		{
			// Clearing Runtime after the destroy makes a second call do nothing.
			if(Runtime != null)
			{
				Destroy(Runtime.Controller);
				Runtime = null;
			}
		}

		private void OnEnable()
		{
			// Handlers are registered only while the component is enabled, and OnDisable removes
			// the same handlers, so a disabled behaviour gets no player events.
			EventSystem.Instance.AddListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);
			EventSystem.Instance.AddListener<PlayerShutdownEvent>(HandlePlayerShutdownEvent);
		}

		private void OnDisable()
		{
			EventSystem.Instance.RemoveListener<PlayerInitializedEvent>(HandlePlayerInitializedEvent);
			EventSystem.Instance.RemoveListener<PlayerShutdownEvent>(HandlePlayerShutdownEvent);
		}

		private void HandlePlayerInitializedEvent(PlayerInitializedEvent ev)
		{
			// Each init event adds another component to this GameObject. Only the newest one is
			// kept in Runtime.
			StatemachineController controller = gameObject.AddComponent<StatemachineController>();
			controller.Statemachine = tutorial;
			Runtime = new TutorialRuntime(controller);
			// The new controller is not kept by this method. It is handed this behaviour instead.
			new TutorialController(ev.Player.Record.Tutorial, this);
		}

		private void HandlePlayerShutdownEvent(PlayerShutdownEvent ev)
		{
			if(Controller)
				Controller.Dispose();
		}
	}
}
