using System;
using System.Data;

namespace BRIVOTO
{
    /// <summary>
    /// The duplicate search's results: one table whose rows are, per group of identical files, a
    /// header (ParentId 0, the file name) and the files themselves (ParentId = the header's Id),
    /// in the column order DuplicateScanForm adds them.
    /// </summary>
    public class DsDuplicates : DataSet
    {
        public DsDuplicates()
        {
            Tables.Add(new ParentFilesDataTable());
        }

        public DataTableCollection GetTables()
        {
            return Tables;
        }

        public ParentFilesDataTable GetParentFiles()
        {
            return (ParentFilesDataTable)Tables[StringTable.Get(-1082051449)];
        }

        public class ParentFilesDataTable : DataTable
        {
            public ParentFilesDataTable()
                : base(StringTable.Get(-1082051449))
            {
                Columns.Add("Id", typeof(uint));
                Columns.Add("ParentId", typeof(uint));
                Columns.Add("Path", typeof(string));
                Columns.Add("Size", typeof(long));
                Columns.Add("Created", typeof(DateTime));
                Columns.Add("Modified", typeof(DateTime));
                // True for every file of a group but the first.
                Columns.Add("Checked", typeof(bool));
                Columns.Add("Removed", typeof(bool));
            }

            protected override Type GetRowType()
            {
                return typeof(ParentFilesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ParentFilesRow(builder);
            }
        }

        public class ParentFilesRow : DataRow
        {
            internal ParentFilesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public uint Id
            {
                get { return (uint)this["Id"]; }
            }

            public uint ParentId
            {
                get { return (uint)this["ParentId"]; }
            }

            public string Path
            {
                get { return (string)this["Path"]; }
            }

            public long Size
            {
                get { return (long)this["Size"]; }
            }

            public DateTime Modified
            {
                get { return (DateTime)this["Modified"]; }
            }

            public bool Checked
            {
                get { return (bool)this["Checked"]; }
            }
        }
    }
}
