/*
 * Gives access to a player's record; LocalPlayer implements it.
 */
namespace PetHotel.GameLogic.Player
{
    public interface IPlayer
    {
        PlayerRecord Record { get; }
    }
}
