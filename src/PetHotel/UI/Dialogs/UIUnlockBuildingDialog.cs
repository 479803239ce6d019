/*
 * Asks the player to pay a building's price to unlock it. Show stores the building record and
 * fills in the price as credits. On Yes with enough credits, the price is deducted and the
 * building and all its enclosures are marked unlocked. Each enclosure's controller then refreshes
 * its lock and both bowls, and BuildingUnlockEvent is raised. The dialog closes either way.
 */
using System;
using elbeRo.UI.UGUI;
using PetHotel.Events.World;
using PetHotel.Extensions;
using PetHotel.GameLogic.Player;
using PetHotel.GameLogic.World.Buildings;
using UnityEngine;
using UnityEngine.UI;

namespace PetHotel.UI.Dialogs
{
	[AddComponentMenu("PetHotel/UI/Dialogs/UI: UnlockBuildingDialog")]
	public sealed class UIUnlockBuildingDialog : AbstractDialog<UIUnlockBuildingDialog>
	{
		[SerializeField]
		private Text message;

		[SerializeField]
		private GameObject yesButton;

		/// <summary>
		/// Set by Show and read by the Yes handler, so Show must run before Yes can be clicked.
		/// </summary>
		private BuildingRecord building;

		public void Show(BuildingRecord building, Action onClosed)
		{
			this.building = building;
			message.text = Localizer.Get("UnlockBuilding.Message", building.Settings.Price.ToCredits());
			Show((Action)null, onClosed);
		}

		protected override void Awake()
		{
			base.Awake();
			UGUIEventListener.Get(yesButton).onPointerClick += button =>
			{
				int price = building.Settings.Price;
				// With too few credits, nothing changes and the dialog just closes.
				if (LocalPlayer.Instance.Record.Credits >= price)
				{
					// Credits are removed by adding the negative price.
					LocalPlayer.Instance.AddCredits(-price);
					building.IsUnlocked = true;
					foreach (EnclosureRecord enclosure in building.Enclosures)
					{
						enclosure.IsUnlocked = true;
						// Each enclosure record must have its controller set here, or these calls
						// throw.
						enclosure.Controller.UpdateUnlocked(false);
						enclosure.Controller.UpdateFoodBowl(false);
						enclosure.Controller.UpdateWaterBowl(false);
					}
					// Raised after the records and visuals are updated, so listeners see the
					// building unlocked.
					EventSystem.Instance.Raise<BuildingUnlockEvent>(e => e.Building = building);
				}
				Close();
			};
		}
	}
}
