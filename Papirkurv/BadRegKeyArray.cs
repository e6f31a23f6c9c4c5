using System.Collections.ObjectModel;

namespace Papirkurv
{
    /// <summary>
    /// The section roots found by one scan, with the scan's counters.
    /// </summary>
    public class BadRegKeyArray : Collection<BadRegKey>
    {
        /// <summary>Sections started.</summary>
        public int SectionCount { get; set; }

        /// <summary>Registry items examined.</summary>
        public int ItemsScanned { get; set; }

        /// <summary>Invalid entries added.</summary>
        public int Problems { get; set; }
    }
}
