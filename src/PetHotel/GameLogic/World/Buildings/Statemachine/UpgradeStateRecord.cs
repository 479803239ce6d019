/*
 * A saved record type with no data beyond what AbstractRecord gives it.
 */
namespace PetHotel.GameLogic.World.Buildings.Statemachine {
	public class UpgradeStateRecord : AbstractRecord {
	}
}
