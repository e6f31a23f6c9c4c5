using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RALNEZO
{
    /// <summary>
    /// Enumerates restore points in the Windows operating system
    /// </summary>
    public static class SystemRestore
    {
        /// <summary>
        /// Cached only as a side effect of Enumerate; it keeps the previous value when a later
        /// enumeration finds nothing or fails.
        /// </summary>
        private static SystemRestore.RestorePoint last;

        /// <summary>
        /// Gets the most recent restore point
        /// </summary>
        public static SystemRestore.RestorePoint Last
        {
            get
            {
                // Every read re-queries WMI, so this is costly to call in a loop.
                SystemRestore.Enumerate();
                return SystemRestore.last;
            }
        }

        /// <summary>
        /// Enumerate all system restore points on disk and returns a list
        /// sorted on creation date (last is most recent).
        /// </summary>
        public static RestorePoint[] Enumerate()
        {
            // The order is whatever WMI returns; nothing here sorts by date, so the last entry is
            // assumed rather than proven to be newest.
            List<RestorePoint> rps = new List<RestorePoint>();
            try
            {
                ObjectGetOptions objectGetOptions = new ObjectGetOptions();
                // The SystemRestore class lives in root\default, not root\cimv2.
                ManagementClass systemRestoreClass = new ManagementClass("\\\\.\\root\\default", "SystemRestore", objectGetOptions);
                foreach (ManagementObject o in systemRestoreClass.GetInstances())
                {
                    // Missing properties become empty strings, which ParseDate turns into
                    // DateTime.MinValue.
                    string datetime = (o["CreationTime"] as string) ?? "";
                    string description = (o["Description"] as string) ?? "";

                    int eventType = SystemRestore.ParseInt(o["EventType"]);
                    int restorePointType = SystemRestore.ParseInt(o["RestorePointType"]);
                    int sequenceNumber = SystemRestore.ParseInt(o["SequenceNumber"]);

                    rps.Add(new RestorePoint(datetime, description, eventType, restorePointType, sequenceNumber));
                }
                if (rps.Count > 0)
                    last = rps[rps.Count - 1];
            }
            catch (Exception ex)
            {
                Setup.Logger.WriteErrorLog(ex.StackTrace);
            }
            return rps.ToArray();
        }

        /// <summary>
        /// Returns -1 for null or non-numeric values, so -1 means "unknown"; Remove relies on this
        /// to reject such points.
        /// </summary>
        private static int ParseInt(object o)
        {
            if (o == null)
                return -1;
            int result;
            if (!int.TryParse(o.ToString(), out result))
                return -1;
            return result;
        }

        /// <summary>
        /// Represents a single system restore point
        /// </summary>
        public class RestorePoint
        {
            /// <summary>
            /// Never set to true by any code shown, so IsRemovable stays false unless
            /// SetIsRemovable is called.
            /// </summary>
            private bool removable;

            public RestorePoint(string datetime, string description, int eventType, int restorePointType, int sequenceNumber)
            {
                this.CreationTime = RestorePoint.ParseDate(datetime);
                this.Description = description;
                this.EventType = eventType;
                this.RestorePointType = restorePointType;
                this.SequenceNumber = sequenceNumber;
            }

            /// <summary>
            /// Date and time the restore point was created.
            /// </summary>
            public DateTime CreationTime { get; set; }

            /// <summary>
            /// Specifies a description that can be used for identifying a
            /// restore point.
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Specifies the type of event for this restore point.
            /// </summary>
            public int EventType { get; set; }

            /// <summary>
            /// Specifies the type of restore point.
            /// </summary>
            public int RestorePointType { get; set; }

            /// <summary>
            /// Specifies the sequence number assigned to the restore point when
            /// it is created.
            /// </summary>
            public int SequenceNumber { get; set; }

            /// <summary>
            /// Specifies if the restore point can be removed without
            /// removing the last remaining restore point.
            /// </summary>
            public bool IsRemovable
            {
                get { return this.removable; }
            }

            private void SetIsRemovable(bool value)
            {
                this.removable = value;
            }

            /// <summary>
            /// The ManagementDateTimeConverter class can parse string in
            /// the following format: yyyyMMddHHmmss.SSSSSS(+|-)DDD
            /// </summary>
            private static DateTime ParseDate(string datetime)
            {
                try
                {
                    return ManagementDateTimeConverter.ToDateTime(datetime);
                }
                catch (Exception)
                {
                    // MinValue marks an unparsable time; ToString omits the date part when it sees
                    // it.
                    return DateTime.MinValue;
                }
            }

            public override string ToString()
            {
                // Example: a point with sequence 12 and description "Install" prints "12:  (date
                // time)Install. IsRemovable=False;" with the date part dropped when unknown.
                string dt = (this.CreationTime == DateTime.MinValue ? "" :
                    string.Format(CultureInfo.CurrentCulture, " ({0} {1})",
                        this.CreationTime.ToShortDateString(),
                        this.CreationTime.ToShortTimeString()));
                return string.Format(CultureInfo.CurrentCulture,
                    "{0}: {1}{2}. IsRemovable={3};",
                    this.SequenceNumber,
                    dt,
                    this.Description,
                    this.IsRemovable);
            }

            public void Remove()
            {
                // Guards against the -1 sentinel, which would otherwise be cast to a huge unsigned
                // sequence number.
                if (this.SequenceNumber < 0)
                    throw new InvalidEnumArgumentException(
                        this + " Cannot remove restore points that does not have a sequence number set.");
                int res = Win32.RemoveRestorePoint((uint)this.SequenceNumber);
                // Any nonzero status is treated as failure; the last Win32 error is attached as
                // the inner exception.
                if (res != 0)
                    throw new InvalidOperationException(
                        this + " Failed to remove restore point!",
                        new Win32Exception(Marshal.GetLastWin32Error()));
                // default(DateTime) equals DateTime.MinValue, so after removal ToString also hides
                // the date.
                this.CreationTime = default(DateTime);  // Special value that indicate the restore point have been removed.
            }
        }
    }
}
