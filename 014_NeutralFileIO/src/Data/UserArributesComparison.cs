using System;

namespace NeutralFileIO.Data
{
    /// <summary>
    /// Pairs a new and an old value of one named user attribute. The NewValue and OldValue setters record
    /// that a value was set.
    /// </summary>
    public class UserArributesComparison
    {
        private bool newValueSet;
        private string newValue;
        private string oldValue;
        private bool oldValueSet;
        private bool update;
        private string name;

        public UserArributesComparison(string newName, string newValue, string oldValue)
        {
            Name = newName;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public UserArributesComparison(string newName)
        {
            Name = newName;
            newValue = string.Empty;
            oldValue = string.Empty;
            oldValueSet = false;
            newValueSet = false;
        }

        public string Name { get { return name;
            }
            set { name = value; }
        }

        public string NewValue
        {
            get { return newValue; }
            set
            {
                newValue = value;
                newValueSet = true;
            }
        }

        public string OldValue
        {
            get { return oldValue; }
            set
            {
                oldValue = value;
                oldValueSet = true;
            }
        }

        public bool Update
        {
            get { return update; }
            set { update = value; }
        }

        /// <summary>
        /// Returns false unless both values are marked as set. Once they are, an empty new or old value
        /// gives true; otherwise the two values are compared ignoring case.
        /// </summary>
        public bool Changed()
        {
            bool retVal = false;
            if (newValueSet && oldValueSet)
            {
                if (string.IsNullOrEmpty(newValue) || string.IsNullOrEmpty(oldValue))
                {
                    retVal = true;
                }
                else
                {
                    retVal = string.Compare(newValue, oldValue, StringComparison.OrdinalIgnoreCase) != 0;
                }
            }

            return retVal;
        }
    }
}
