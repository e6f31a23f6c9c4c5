/*
 * Scanner is the abstract base for one cleanup target. A subclass's Analyse fills Items through
 * AddItem and raises Found for each hit. DeleteTargets then walks Items in order and asks each
 * non-excluded item to delete itself. It counts the successes, raises Delete with a running
 * percentage, and records each deleted item's full name through Mutual. Size and SizeFreed are
 * recomputed from Items on every read. Serialize and DeleteSerializedFile write and remove an XML
 * copy of the scanner, in a file named from its runtime type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Setup;

using Util;
namespace RALNEZO
{
    public abstract class Scanner
    {
        /// <summary>
        /// IsExcluded matches names against this list ignoring case, so "Temp" and "TEMP" count as
        /// one entry.
        /// </summary>
        protected List<string> ExcludedList = new List<string>(32);
        public List<IItem> Items = new List<IItem>(32);
        /// <summary>
        /// Set to zero at the start of every DeleteTargets call and raised once per successful item
        /// delete; CountDeleted reads it.
        /// </summary>
        protected int DeletedCount;
        private string _description;
        private bool _hasContent;
        private int _imageIndex;
        private object _tag;
        /// <summary>
        /// Snapshot of already-recorded cleaned items, reloaded at the start of each DeleteTargets
        /// run and used to skip names it already holds.
        /// </summary>
        private List<ZapisOciscenihStavki> _sveOcisceneStavke;

        public event FoundEventHandler Found;

        public event DeleteEventHandler Delete;

        public event ScanStartedEventHandler ScanStarted;

        public virtual bool RequireClosing
        {
            get { return false; }
        }

        public virtual string ProcessToClose
        {
            get { return null; }
        }

        public virtual string AppName
        {
            get { return null; }
        }

        public abstract void Analyse(BackgroundWorker worker, DoWorkEventArgs e);

        public virtual int DeleteTargets(bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            // A limit of -1 means no limit on how far the loop runs.
            return DeleteTargets(-1, wipeFreeSpace, worker, e, fromDeepClean);
        }

        public virtual int DeleteTargets(int howMany, bool wipeFreeSpace, BackgroundWorker worker, DoWorkEventArgs e, bool fromDeepClean)
        {
            DeletedCount = 0;

            // Outside a deep clean, a limit of zero returns 0 before any item is read. In a deep
            // clean the limit is ignored entirely.
            if (!fromDeepClean && howMany == 0)
                return DeletedCount;
           
            // Loaded once, before the loop, so every check inside the loop compares against this
            // one snapshot.
            _sveOcisceneStavke = Mutual.UbaciZapisOciscenihStavaka(Mutual.TipOcisceneStavke.OcisceneStavke);

            for (int i = 0; i < Items.Count; i++)
            {
                // Cancellation is checked before each item. The limit is compared with the loop
                // index, and the index also advances past excluded items and failed deletions.
                if (worker.CancellationPending || (!fromDeepClean && howMany != -1 && i > howMany)) break;
                // An exception from one item is logged, and the loop goes on with the next item,
                // so a single bad item does not stop the run.
                try
                {
                    var item = Items[i];
                    if (item.IsExcluded) continue;

                    if (item.DeleteTarget(wipeFreeSpace))
                    {
                        DeletedCount++;
                        // Progress is a percent of all items, excluded ones included, e.g. 3
                        // deleted of 12 gives 25.
                        OnDelete(this, DeletedCount * 100.0f / Items.Count);
                        // Ovdje posle brisanja se upisuje iznwd foreach-a.
                        if (!string.IsNullOrEmpty(item.FullName) && _sveOcisceneStavke.All(s => s.Punjenje != item.FullName))
                            Mutual.OnoStoJePocisceno(Mutual.TipOcisceneStavke.OcisceneStavke, item.FullName, null, null);


                    }
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged; the exception message is not written.
                    Logger.WriteErrorLog(ex.StackTrace);
                }
            }

            return DeletedCount;
        }

        public virtual Size Size
        {
            get
            {
                // Sums every item, excluded and deleted ones included, so this is the total found
                // by the last Analyse.
                var size = 0L;
                foreach (var item in Items)
                {
                    size += item.Size;
                }
                return new Size(size);
            }
        }

        public virtual Size SizeFreed
        {
            get
            {
                // Counts only items whose IsDeleted flag is set, e.g. items of 10, 20 and 30 bytes
                // with only the last deleted give 30.
                var size = 0L;
                foreach (var item in Items)
                {
                    if (item.IsDeleted)
                        size += item.Size;
                }
                return new Size(size);
            }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual bool Content
        {
            get { return _hasContent; }
            set { _hasContent = value; }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Keeps Tag out of the XML that Serialize writes, since it can hold any object.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public void DeleteSerializedFile()
        {
            try
            {
                // The file name comes from the runtime type, so each subclass has its own file.
                var fileName = Win32.GetSerializedFileName(GetType());
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.StackTrace);
            }
        }

        public void Serialize()
        {
            try
            {
                // The serializer is built for the runtime type, so the subclass's public members
                // are written, not just the base ones.
                var serializer = new XmlSerializer(GetType());
                using (TextWriter textWriter = new StreamWriter(Win32.GetSerializedFileName(GetType())))
                {
                    serializer.Serialize(textWriter, this);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLog(ex.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached; the same holds for OnDelete and OnScanStarted.
        /// </summary>
        public virtual void OnFound(object sender, FoundEventArgs e)
        {
            if (Found != null)
                Found(sender, e);
        }

        public virtual void OnDelete(object sender, float percentCompleted)
        {
            if (Delete != null)
                Delete(sender, percentCompleted);
        }

        public virtual void OnScanStarted(object sender)
        {
            if (ScanStarted != null)
                ScanStarted(sender);
        }

        public virtual int Count
        {
            get { return Items.Count; }
        }

        public virtual int CountDeleted
        {
            get { return DeletedCount; }
        }

        /// <summary>
        /// Linear, case-insensitive scan; an empty list means nothing is excluded.
        /// </summary>
        protected bool IsExcluded(string name)
        {
            foreach (string item in ExcludedList)
            {
                if (string.Equals(item, name, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only Items is cleared; DeletedCount keeps its old value until the next DeleteTargets
        /// call.
        /// </summary>
        public virtual void Reset()
        {
            Items.Clear();
        }

        public void AddItem(IItem item)
        {
            // Every added item takes the scanner's current ImageIndex, overwriting whatever the
            // item had.
            item.ImageIndex = ImageIndex;
            Items.Add(item);
        }

        public delegate void DeleteEventHandler(object sender, float percentCompleted);

        public delegate void FoundEventHandler(object sender, FoundEventArgs e);

        public delegate void ScanStartedEventHandler(object sender);
    }
}
