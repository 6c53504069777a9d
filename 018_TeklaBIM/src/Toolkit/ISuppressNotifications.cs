namespace Tekla.BIM.Toolkit
{
    using System;

    /// <summary>
    /// A source of change notifications that can hold them back.
    /// </summary>
    public interface ISuppressNotifications
    {
        /// <summary>
        /// Suppress change notifications until the returned token is disposed.
        /// </summary>
        IDisposable SuppressNotifications();
    }
}
