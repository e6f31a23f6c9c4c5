/*
 * SysFontCacheScanner searches four folders for files matching a fixed pattern. Two folders are
 * built from an environment variable, one is the local application data folder and one is the
 * system directory. The paths are joined as plain strings, so an unset variable leaves only the
 * appended suffix.
 */
using System;
namespace RALNEZO
{
    public class SysFontCacheScanner : FileScanner
    {
        public SysFontCacheScanner()
            : base(new []{
                new ScanPath(Environment.GetEnvironmentVariable(StringTable.Get(-963461355)) + StringTable.Get(-963471494), false)
                ,new ScanPath(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), false)
                ,new ScanPath(Environment.GetEnvironmentVariable(StringTable.Get(-963461355))+@"\System32", false)
                ,new ScanPath(Environment.SystemDirectory, false),
            }, StringTable.Get(-963471431))
        {
        }
    }
}
