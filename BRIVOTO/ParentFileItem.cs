using System.Collections.Generic;
using System.Linq;
using Setup;

namespace BRIVOTO
{
    /// <summary>
    /// One group of identical files in the Duplicates page's list, made from the group's header
    /// row; its files are the rows that name the header as their parent.
    /// </summary>
    public class ParentFileItem
    {
        public ParentFileItem(DsDuplicates.ParentFilesRow row)
        {
            Name = row.Path;
            Size = Mutual.StrFormatByteSize(row.Size);
            Files = row.Table.Rows.Cast<DsDuplicates.ParentFilesRow>().Where(file => file.ParentId == row.Id).ToList();
        }

        public string Name { get; private set; }

        public string Size { get; private set; }

        public List<DsDuplicates.ParentFilesRow> Files { get; private set; }

        public int Count
        {
            get { return Files.Count; }
        }
    }
}
