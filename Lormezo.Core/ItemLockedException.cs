namespace Lormezo.Core
{
    /// <summary>
    /// Thrown when an item is locked by another user.
    /// </summary>
    public class ItemLockedException : System.Exception
    {
        /// <summary>
        /// These stay null unless the thrower sets them after construction.
        /// </summary>
        public string LockedUserId;
        public string ItemId;
        public string ItemType;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ItemLockedException()
        {
        }
    }
}
