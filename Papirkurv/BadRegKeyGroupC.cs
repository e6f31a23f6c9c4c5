using Setup;

namespace Papirkurv
{
    /// <summary>
    /// Registry section C of the cleaner page. Nothing in the repository says which registry area
    /// it covers, so its Scan finds nothing; it keeps the section contract that CleanerPanel.RunScan
    /// and MainForm.BuildBadRegKeyTree use.
    /// </summary>
    public sealed class BadRegKeyGroupC : AppState
    {
        public override string GetDisplayName()
        {
            return GetDescription();
        }

        public override string GetDescription()
        {
            return "BadRegKeyGroupC";
        }

        public override void Scan()
        {
        }
    }
}
