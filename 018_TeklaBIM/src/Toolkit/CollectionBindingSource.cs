namespace Tekla.BIM.Toolkit
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    /// <summary>
    /// Enumerates ItemsSource and turns a change inside it, or a replaced source, into a
    /// CollectionChanged event. While notifications are suppressed, that event is deferred until
    /// they are re-enabled.
    /// </summary>
    public class CollectionBindingSource<T> : BindingSource, IEnumerable<T>, INotifyCollectionChanged
    {
        private IEnumerable<T> itemsSource;

        private bool pendingCollectionChanges;

        /// <summary>
        /// Occurs when an item is added or removed, or when the list is refreshed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Gets or sets the items source.
        /// </summary>
        public IEnumerable<T> ItemsSource
        {
            get
            {
                return this.itemsSource;
            }

            set
            {
                // For the same instance, there is no resubscription and no refresh.
                if (this.itemsSource == value)
                {
                    return;
                }

                // Unsubscribed before the source is replaced, so changes in the old collection no
                // longer refresh this one.
                if (this.itemsSource is INotifyCollectionChanged)
                {
                    (this.itemsSource as INotifyCollectionChanged).CollectionChanged -= this.ItemsSourceChanged;
                }

                this.itemsSource = value;
                if (this.itemsSource is INotifyCollectionChanged)
                {
                    (this.itemsSource as INotifyCollectionChanged).CollectionChanged += this.ItemsSourceChanged;
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// Refresh the source.
        /// </summary>
        public void Refresh()
        {
            // While suppressed, any number of refreshes collapse into one event raised on
            // re-enable.
            if (this.AreNotificationsSuppressed)
            {
                this.pendingCollectionChanges = true;
            }
            else
            {
                this.CollectionChanged.Raise(this);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator object that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // A null source enumerates as empty. The source is read when enumeration begins, not
            // when GetEnumerator is called.
            if (this.itemsSource != null)
            {
                using (var enumerator = this.itemsSource.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        yield return current;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Called when the notifications are re-enabled.
        /// </summary>
        protected override void OnNotificationsReEnabled()
        {
            // Property events that were held back go out before the collection event.
            base.OnNotificationsReEnabled();
            if (this.pendingCollectionChanges)
            {
                this.pendingCollectionChanges = false;
                this.CollectionChanged.Raise(this);
            }
        }

        private void ItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Refresh();
        }
    }
}
