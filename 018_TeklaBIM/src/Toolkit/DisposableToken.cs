namespace Tekla.BIM.Toolkit
{
    using System;

    /// <summary>
    /// Runs an action when disposed, once.
    /// </summary>
    public sealed class DisposableToken : IDisposable
    {
        private Action onDispose;

        public DisposableToken(Action onDispose)
        {
            this.onDispose = onDispose;
        }

        public void Dispose()
        {
            var action = this.onDispose;
            this.onDispose = null;
            if (action != null)
            {
                action();
            }
        }
    }
}
