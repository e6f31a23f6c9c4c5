using System.Collections.ObjectModel;

namespace Papirkurv
{
    /// <summary>
    /// The registry result tree: one root node per section that found entries.
    /// </summary>
    public class DrvoUzor
    {
        private readonly Collection<Brka> nodes = new Collection<Brka>();

        public Collection<Brka> Nodes
        {
            get { return nodes; }
        }
    }
}
