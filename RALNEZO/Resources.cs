using System.IO;
using System.Reflection;

namespace RALNEZO
{
    /// <summary>
    /// Typed access to the RALNEZO.Resources resource set.
    /// </summary>
    public static class Resources
    {
        private static readonly global::System.Resources.ResourceManager ResourceManager =
            new global::System.Resources.ResourceManager("RALNEZO.Resources", typeof(Resources).Assembly);

        public static string RecycleQuickFixDeleteError
        {
            get { return ResourceManager.GetString("RecycleQuickFixDeleteError"); }
        }
    }
}

namespace Util
{
    public static class UtilExtensions
    {
        /// <summary>
        /// A new, unique file name in folder, named after the calling type.
        /// </summary>
        public static string GetTempFileName(this string folder, MethodBase caller)
        {
            return Path.Combine(folder, caller.DeclaringType.Name + "_" + System.Guid.NewGuid().ToString("N") + ".tmp");
        }
    }
}
