// Stand-in for ObjectListView (BrightIdeasSoftware), the ListView that shows model objects as rows.
// Only the members the program calls; rows and columns are plain ListView items and headers.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public enum ColumnSelectBehaviour { None }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public HeaderFormatStyle HeaderFormatStyle { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool SelectAllOnControlA { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        public void AddObjects(ICollection modelObjects)
        {
            if (modelObjects == null) return;
            // One layout for the whole batch: Mono's ListView measures every row again on each single add.
            BeginUpdate();
            try
            {
                foreach (object modelObject in modelObjects)
                    AddObject(modelObject);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// One row per object: each column shows the property named by its AspectName, and a
        /// list without such columns shows the object's ToString.
        /// </summary>
        public void AddObject(object modelObject)
        {
            var item = new OLVListItem(modelObject);
            for (int i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i] as OLVColumn;
                string text = column?.AspectName == null ? modelObject?.ToString()
                    : System.Convert.ToString(modelObject?.GetType().GetProperty(column.AspectName)?.GetValue(modelObject));
                if (i == 0) item.Text = text;
                else item.SubItems.Add(text);
            }
            if (Columns.Count == 0) item.Text = modelObject?.ToString();
            Items.Add(item);
        }
    }

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public Rectangle? CellPadding { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; set; }
    }

    public class HeaderFormatStyle
    {
        public HeaderStateStyle Hot { get; set; } = new HeaderStateStyle();
        public HeaderStateStyle Pressed { get; set; } = new HeaderStateStyle();
    }

    public class HeaderStateStyle
    {
        public Color BackColor { get; set; }
    }
}
