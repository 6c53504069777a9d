namespace Tekla.BIM.Toolkit
{
    using System.Collections.Specialized;
    using System.ComponentModel;

    /// <summary>
    /// Null-safe raising of the change events.
    /// </summary>
    public static class EventHandlerExtensions
    {
        public static void Raise(this PropertyChangedEventHandler handler, object sender, string propertyName)
        {
            if (handler != null)
            {
                handler(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises a Reset: the whole collection is to be read again.
        /// </summary>
        public static void Raise(this NotifyCollectionChangedEventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
