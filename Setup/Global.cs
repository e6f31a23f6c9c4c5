/*
 * Holds process-wide mutable values shared across the setup code: the CPU, BIOS, board and disk
 * identifiers, the update server URL and the current registration key. Each property passes
 * straight through to a static field with no validation or locking, and every field starts out
 * null.
 */
namespace Setup
{
    public static class Global
    {
        private static string _cpu;
        private static string _bios;
        private static string _board;
        private static string _disk;
        public static string UpdateServerUrl = null;
        private static string _currentRegistrationKey;

        public static string Cpu
        {
            get => _cpu;
            set => _cpu = value;
        }

        public static string Bios
        {
            get => _bios;
            set => _bios = value;
        }

        public static string Board
        {
            get => _board;
            set => _board = value;
        }

        public static string Disk
        {
            get => _disk;
            set => _disk = value;
        }

        public static string CurrentRegistrationKey
        {
            get => _currentRegistrationKey;
            set => _currentRegistrationKey = value;
        }
    }
}
