using System.Collections.ObjectModel;

namespace Papirkurv
{
    /// <summary>
    /// The registry result tree: one root node per section that found entries.
    /// </summary>
    public class DrvoUzor
    {
        private readonly Collection<BadRegKey> nodes = new Collection<BadRegKey>();

        public Collection<BadRegKey> Nodes
        {
            get { return nodes; }
        }
    }
}
