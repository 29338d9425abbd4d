using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// A column of a codebook's grid as its grid definition gives it.
    /// </summary>
    public class GridColumn : DataGridViewTextBoxColumn
    {
        private string propertyFullName;
        private int nameTextID;
        private bool massReplaceDisabled;

        /// <summary>
        /// The property (a dotted path) of the row's object that the column shows; empty when the
        /// codebook computes the value itself.
        /// </summary>
        public string PropertyFullName
        {
            get { return propertyFullName; }
            set { propertyFullName = value; }
        }

        /// <summary>
        /// The text id of the column's heading.
        /// </summary>
        public int NameTextID
        {
            get { return nameTextID; }
            set { nameTextID = value; }
        }

        /// <summary>
        /// The column's value may not be copied to other rows.
        /// </summary>
        public bool MassReplaceDisabled
        {
            get { return massReplaceDisabled; }
            set { massReplaceDisabled = value; }
        }
    }

    /// <summary>
    /// The columns of a codebook's grid, read from the table DSG_GridColumns by the codebook's
    /// class name. Columns[i] is the grid's column of index i.
    /// </summary>
    public class GridDefinition
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();

        public List<GridColumn> Columns
        {
            get { return columns; }
        }

        public static GridDefinition Load(DesignerInfrastructure infrastructure, string codebookName)
        {
            GridDefinition definition = new GridDefinition();
            using (DbDataReader reader = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT Name, NameTextID, PropertyFullName, Width, MassReplaceDisabled FROM DSG_GridColumns WHERE Codebook = @p0 ORDER BY Position",
                codebookName))
            {
                while (reader.Read())
                {
                    GridColumn column = new GridColumn();
                    column.Name = reader.GetString(0);
                    column.NameTextID = reader.GetInt32(1);
                    column.PropertyFullName = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                    column.Width = reader.GetInt32(3);
                    column.MassReplaceDisabled = reader.GetBoolean(4);
                    column.HeaderText = infrastructure.LanguageManager.GetString(column.NameTextID);
                    // A heading without a text shows the column's name.
                    if (String.IsNullOrEmpty(column.HeaderText))
                        column.HeaderText = column.Name;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    definition.Columns.Add(column);
                }
            }
            return definition;
        }
    }

    /// <summary>
    /// The grid of a codebook: a read-only DataGridView in virtual mode whose columns are those
    /// of its grid definition; the codebook gives the cells' values.
    /// </summary>
    public class GridView : DataGridView
    {
        private GridDefinition gridDefinition = new GridDefinition();

        public GridView()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            AutoGenerateColumns = false;
        }

        /// <summary>
        /// Setting it replaces the grid's columns by those of the definition.
        /// </summary>
        public GridDefinition GridDefinition
        {
            get { return gridDefinition; }
            set
            {
                gridDefinition = value;
                Columns.Clear();
                foreach (GridColumn column in gridDefinition.Columns)
                    Columns.Add(column);
            }
        }
    }

    /// <summary>
    /// A cell about to be painted: the codebook may change its style, and may give the index of
    /// an image of its image list to draw at the cell's left.
    /// </summary>
    public class PaintCellBitmapEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs gridViewCellPaintingEventArgs;
        private int imageIndex = -1;

        public PaintCellBitmapEventArgs(DataGridViewCellPaintingEventArgs e)
        {
            gridViewCellPaintingEventArgs = e;
        }

        public DataGridViewCellPaintingEventArgs GridViewCellPaintingEventArgs
        {
            get { return gridViewCellPaintingEventArgs; }
        }

        /// <summary>
        /// -1: no image.
        /// </summary>
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }
    }
}
