/*
 * Two player events with no data of their own. Each carries only the inherited Player, which
 * AbstractPlayerEvent clears when the instance returns to the pool.
 */
namespace PetHotel.Events.Player
{
    public sealed class PlayerInitializedEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerInitializedEvent()
        {
        }
    }

    /// <summary>
    /// It is a separate type from PlayerInitializedEvent, so the two can be told apart by type
    /// alone.
    /// </summary>
    public sealed class PlayerShutdownEvent : AbstractPlayerEvent
    {
        /*****************************************************************************/
        // Contructor & Deconstructor
        /*****************************************************************************/

        public PlayerShutdownEvent()
        {
        }
    }    
}
