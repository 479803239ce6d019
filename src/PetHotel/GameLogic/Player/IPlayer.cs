namespace PetHotel.GameLogic.Player
{
    /// <summary>
    /// A player and the record of its game.
    /// </summary>
    public interface IPlayer
    {
        PlayerRecord Record { get; }
    }
}
