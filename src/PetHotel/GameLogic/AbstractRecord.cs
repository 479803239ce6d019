/*
 * Lets a record be tested for null with if (record), as Unity objects can be.
 */
namespace PetHotel.GameLogic
{
    public abstract class AbstractRecord
    {
        public static implicit operator bool(AbstractRecord obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }
}
