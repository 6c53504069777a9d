/*
 * Notifies listeners of property changes either at once or, through the async variants, in
 * batches: async requests from every instance collect in one shared, locked dictionary, and a
 * single static timer fires 50 ms after the first request of a batch and posts each queued name to
 * the synchronization context captured when it was requested. Delivery always ends in the
 * synchronous RaisePropertyChanged, so a suppression window that is open at delivery time still
 * holds the event back. During suppression, names collect in a per-instance set and are raised
 * when the suppression token is disposed.
 */
namespace Tekla.BIM.Toolkit
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class BindingSource : INotifyPropertyChanged, ISuppressNotifications
    {
        /// <summary>
        /// Fallback for threads without a current context; posting to a plain
        /// SynchronizationContext runs the callback on the thread pool.
        /// </summary>
        private static readonly SynchronizationContext DefaultContext = new SynchronizationContext();

        /// <summary>
        /// Created with infinite due time and period, so it stays idle until
        /// RaisePropertyChangedAsync arms it as a one-shot.
        /// </summary>
        private static readonly Timer PropertyChangedRaiseTimer = new Timer(RaisePropertyChangedEvent, null, Timeout.Infinite, Timeout.Infinite);

        /// <summary>
        /// Shared by all instances and guarded by locking on itself; per source, each property name
        /// appears once, and a repeated request replaces the stored context, so the latest caller's
        /// context wins.
        /// </summary>
        private static readonly Dictionary<BindingSource, Dictionary<string, SynchronizationContext>> PendingPropertyChangedEvents = new Dictionary<BindingSource, Dictionary<string, SynchronizationContext>>();

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Also serves as the lock object that orders writes to AreNotificationsSuppressed against
        /// the check in RaisePropertyChanged.
        /// </summary>
        private readonly HashSet<string> pendingNotifications = new HashSet<string>(StringComparer.InvariantCulture);

        /// <summary>
        /// Gets a value indicating whether notifications are suppressed.
        /// </summary>
        protected bool AreNotificationsSuppressed
        {
            get;
            private set;
        }

        /// <summary>
        /// Suppress change notifications until disposed.
        /// </summary>
        /// <returns>Disposable token for ending re-enabling notifications.</returns>
        public IDisposable SuppressNotifications()
        {
            // Set before the token exists, so every change from this point on is queued rather
            // than raised.
            this.AreNotificationsSuppressed = true;
            return new DisposableToken(() =>
            {
                // Clearing the flag under the same lock as the check in RaisePropertyChanged means
                // a concurrent raise is either queued before the flag drops or raised directly,
                // and is never left in the set after the flush.
                lock (this.pendingNotifications)
                {
                    this.AreNotificationsSuppressed = false;
                }

                this.OnNotificationsReEnabled();
            });
        }

        /// <summary>
        /// Event raise method of PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            // Duplicate names collapse in the set, so a property changed many times while
            // suppressed is reported once after re-enabling.
            lock (this.pendingNotifications)
            {
                if (this.AreNotificationsSuppressed)
                {
                    this.pendingNotifications.Add(propertyName);
                    return;
                }
            }

            // Raised outside the lock so handlers can set properties on this object again without
            // deadlocking.
            this.PropertyChanged.Raise(this, propertyName);
        }

        /// <summary>
        /// Event raise method of PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChangedAsync([CallerMemberName]string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            var lockTaken = false;
            try
            {
                Monitor.Enter(PendingPropertyChangedEvents, ref lockTaken);
                // Only the request that finds the dictionary empty arms the timer; later requests
                // within the 50 ms window join the same batch.
                if (PendingPropertyChangedEvents.Count == 0)
                {
                    PropertyChangedRaiseTimer.Change(50, Timeout.Infinite);
                }

                // Example: from a UI thread, setting Width twice and Height once within 50 ms arms
                // the timer once and leaves two entries, so one Width and one Height event are
                // posted.
                PendingPropertyChangedEvents.GetOrAdd(this, _ => new Dictionary<string, SynchronizationContext>())[propertyName] = SynchronizationContext.Current ?? DefaultContext;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(PendingPropertyChangedEvents);
                }
            }
        }

        /// <summary>
        /// Event raise method of PropertyChanged event.
        /// </summary>
        /// <param name="propertyName1">Name of the property.</param>
        /// <param name="propertyName2">Name of the property.</param>
        /// <param name="propertyNames">Names of the properties.</param>
        protected void RaisePropertyChanged(string propertyName1, string propertyName2, params string[] propertyNames)
        {
            // All three arguments are checked before any event is raised, so a null argument
            // raises nothing at all.
            if (propertyName1 == null)
            {
                throw new ArgumentNullException("propertyName1");
            }
            else if (propertyName2 == null)
            {
                throw new ArgumentNullException("propertyName2");
            }
            else if (propertyNames == null)
            {
                throw new ArgumentNullException("propertyNames");
            }

            this.RaisePropertyChanged(propertyName1);
            this.RaisePropertyChanged(propertyName2);
            foreach (var propertyName in propertyNames)
            {
                this.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Event raise method of PropertyChanged event.
        /// </summary>
        /// <param name="propertyName1">Name of the property.</param>
        /// <param name="propertyName2">Name of the property.</param>
        /// <param name="propertyNames">Names of the properties.</param>
        protected void RaisePropertyChangedAsync(string propertyName1, string propertyName2, params string[] propertyNames)
        {
            if (propertyName1 == null)
            {
                throw new ArgumentNullException("propertyName1");
            }
            else if (propertyName2 == null)
            {
                throw new ArgumentNullException("propertyName2");
            }
            else if (propertyNames == null)
            {
                throw new ArgumentNullException("propertyNames");
            }

            var lockTaken = false;
            try
            {
                Monitor.Enter(PendingPropertyChangedEvents, ref lockTaken);
                if (PendingPropertyChangedEvents.Count == 0)
                {
                    PropertyChangedRaiseTimer.Change(50, Timeout.Infinite);
                }

                // Captured once, so every name in this call is delivered on the same context.
                var context = SynchronizationContext.Current ?? DefaultContext;
                var dict = PendingPropertyChangedEvents.GetOrAdd(this, _ => new Dictionary<string, SynchronizationContext>());
                dict[propertyName1] = context;
                dict[propertyName2] = context;
                foreach (var propertyName in propertyNames)
                {
                    dict[propertyName] = context;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(PendingPropertyChangedEvents);
                }
            }
        }

        /// <summary>
        /// Sets the value of a property.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Storage of the property.</param>
        /// <param name="value">New value of the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetValue<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // The static object.Equals compares by value for types that override Equals, so
            // assigning an equal value raises nothing.
            if (!Equals(field, value))
            {
                // The field is updated before notifying, so handlers read the new value.
                field = value;
                this.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Sets the value of a property.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Storage of the property.</param>
        /// <param name="value">New value of the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetValueAsync<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            if (!Equals(field, value))
            {
                field = value;
                this.RaisePropertyChangedAsync(propertyName);
            }
        }

        /// <summary>
        /// Called when the notifications are re-enabled.
        /// </summary>
        protected virtual void OnNotificationsReEnabled()
        {
            // Names are copied out under the lock and raised after it is released, so handlers may
            // touch this object without blocking a concurrent RaisePropertyChanged.
            var names = new List<string>();
            lock (this.pendingNotifications)
            {
                names.AddRange(this.pendingNotifications.RemoveAll());
            }

            foreach (var propertyName in names)
            {
                this.PropertyChanged.Raise(this, propertyName);
            }
        }

        /// <summary>
        /// Timer callback, running on a thread-pool thread.
        /// </summary>
        private static void RaisePropertyChangedEvent(object state)
        {
            KeyValuePair<BindingSource, Dictionary<string, SynchronizationContext>>[] pending = null;
            var lockTaken = false;
            try
            {
                Monitor.Enter(PendingPropertyChangedEvents, ref lockTaken);
                if (PendingPropertyChangedEvents.Count > 0)
                {
                    // The batch is taken as a snapshot inside the lock; once the dictionary is
                    // empty again, the next async request arms the timer for a new batch.
                    pending = PendingPropertyChangedEvents.RemoveAll();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(PendingPropertyChangedEvents);
                }
            }

            if (pending != null)
            {
                foreach (var bindingSourcePair in pending)
                {
                    var source = bindingSourcePair.Key;
                    foreach (var contextPair in bindingSourcePair.Value)
                    {
                        var context = contextPair.Value;
                        var propertyName = contextPair.Key;
                        // Routes through the synchronous raise, so a source whose notifications
                        // are suppressed at delivery time queues the name instead of raising it.
                        context.Post(_ => source.RaisePropertyChanged(propertyName), null);
                    }
                }
            }
        }
    }
}
