namespace PetHotel.GameLogic
{
    /// <summary>
    /// Base of the saved records; a record tests as false when it is null.
    /// </summary>
    public abstract class AbstractRecord
    {
        /*****************************************************************************/
        // Operators
        /*****************************************************************************/

        public static implicit operator bool(AbstractRecord obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }
}
