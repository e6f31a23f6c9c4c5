using Setup;

namespace Papirkurv
{
    /// <summary>
    /// Registry section F of the cleaner page. Nothing in the repository says which registry area
    /// it covers, so its Scan finds nothing; MainForm.BuildBadRegKeyTree uses it to sort saved
    /// entries, and CleanerPanel.RunScan never runs it.
    /// </summary>
    public sealed class BadRegKeyGroupF : AppState
    {
        public override string GetDisplayName()
        {
            return GetDescription();
        }

        public override string GetDescription()
        {
            return "BadRegKeyGroupF";
        }

        public override void Scan()
        {
        }
    }
}
