using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Papirkurv
{
    /// <summary>
    /// One node of the registry result tree: a section root, or one invalid entry under it.
    /// </summary>
    public class BadRegKey
    {
        private readonly Collection<BadRegKey> nodes = new Collection<BadRegKey>();

        public BadRegKey(string problem, string baseRegKey, string subRegKey, string valueName)
        {
            Problem = problem;
            this.baseRegKey = baseRegKey;
            this.subRegKey = subRegKey;
            ValueName = valueName;
        }

        public Collection<BadRegKey> Nodes
        {
            get { return nodes; }
        }

        public CheckState CheckState { get; set; }

        public string SectionName { get; set; }

        public string Problem { get; private set; }

        public string baseRegKey { get; private set; }

        public string subRegKey { get; private set; }

        public string ValueName { get; private set; }

        /// <summary>
        /// The current data of the entry's value, read from the registry; empty for an entry that
        /// names a key only. baseRegKey is the hive as RegistryKey.Name writes it.
        /// </summary>
        public string Data
        {
            get
            {
                if (string.IsNullOrEmpty(ValueName))
                {
                    return string.Empty;
                }
                return Convert.ToString(Registry.GetValue(baseRegKey + "\\" + subRegKey, ValueName, null));
            }
        }
    }
}
