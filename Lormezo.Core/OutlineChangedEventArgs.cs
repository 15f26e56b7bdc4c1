namespace Lormezo.Core
{
    /// <summary>
    /// Event args used to notify subscribers of changes to an outline
    /// </summary>
    public class OutlineChangedEventArgs : ServerEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutlineChangedEventArgs()
        {

        }
    }
}
