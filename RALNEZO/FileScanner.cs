using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Setup;
namespace RALNEZO
{
    /// <summary>
    /// A folder to scan and whether its subfolders are scanned too.
    /// </summary>
    public class ScanPath
    {
        public ScanPath(string path, bool recursive)
        {
            Path = path;
            Recursive = recursive;
        }

        public string Path { get; private set; }

        public bool Recursive { get; private set; }
    }

    /// <summary>
    /// Base of the file cleaners: Analyse walks each ScanPath and adds one FileItem per file that
    /// matches FindWhat and passes Validate. FindWhat "Empty folder" finds empty folders instead.
    /// Missing folders are skipped, and a folder that cannot be read is logged and skipped.
    /// </summary>
    public class FileScanner : Scanner
    {
        protected const string EmptyFolder = "Empty folder";

        public FileScanner()
        {
            ScanPaths = new List<ScanPath>();
        }

        public FileScanner(string path, string findWhat, bool recursive)
            : this(new[] { new ScanPath(path, recursive) }, findWhat)
        {
        }

        public FileScanner(ScanPath[] scanPaths, string findWhat)
            : this()
        {
            ScanPaths.AddRange(scanPaths);
            FindWhat = findWhat;
        }

        public List<ScanPath> ScanPaths { get; private set; }

        public string FindWhat { get; set; }

        public override void Analyse(BackgroundWorker worker, DoWorkEventArgs e)
        {
            foreach (var scanPath in ScanPaths)
            {
                if (Directory.Exists(scanPath.Path))
                    Walk(scanPath.Path, scanPath.Recursive, worker);
            }
        }

        private void Walk(string folder, bool recursive, BackgroundWorker worker)
        {
            try
            {
                foreach (var subFolder in Directory.GetDirectories(folder))
                {
                    if (worker.CancellationPending) return;
                    // The scan path itself is never reported, only folders below it.
                    if (FindWhat == EmptyFolder && !Directory.EnumerateFileSystemEntries(subFolder).Any())
                    {
                        if (!IsExcluded(subFolder))
                            AddFile(subFolder, true);
                    }
                    else if (recursive)
                        Walk(subFolder, true, worker);
                }
                if (FindWhat == EmptyFolder) return;
                foreach (var file in Directory.GetFiles(folder, FindWhat))
                {
                    if (worker.CancellationPending) return;
                    if (!IsExcluded(file) && Validate(file))
                        AddFile(file, false);
                }
            }
            catch (Exception e)
            {
                Logger.WriteErrorLog(e.ToString());
            }
        }

        /// <summary>
        /// Lets a subclass keep only some of the files that match FindWhat.
        /// </summary>
        protected virtual bool Validate(string fileName)
        {
            return true;
        }

        protected virtual void AddFile(string fileName, bool isFolder)
        {
            var item = isFolder ? new FileItem(fileName, 0L, true) : new FileItem(fileName);
            AddItem(item);
            OnFound(this, new FoundEventArgs(item));
        }

        /// <summary>
        /// Removes the subfolders of each scan path that hold no file at any depth.
        /// </summary>
        public void DeleteSubFolders()
        {
            foreach (var scanPath in ScanPaths)
            {
                if (!Directory.Exists(scanPath.Path)) continue;
                foreach (var subFolder in Directory.GetDirectories(scanPath.Path))
                {
                    try
                    {
                        if (Directory.GetFiles(subFolder, "*", SearchOption.AllDirectories).Length == 0)
                            Directory.Delete(subFolder, true);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteErrorLog(e.ToString());
                    }
                }
            }
        }
    }
}
