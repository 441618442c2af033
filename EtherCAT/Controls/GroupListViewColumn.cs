using System;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// Extends DataGridViewTextBoxColumn by allowing grouped rows
    /// </summary>
    public class GroupListViewColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the GroupListViewColumn class.
        /// </summary>
        public GroupListViewColumn()
            : base()
        {
            // Assigned through the overridden setter below, so it passes the same type check.
            this.CellTemplate = new GroupListViewCell();
            this.ReadOnly = true;
        }

        /// <summary>
        /// Gets or sets the cell template for this column. Throws an exception if set with something that is not a GroupListViewCell derived type.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a GroupListViewCell.
                if (value != null && !(value is GroupListViewCell))
                {
                    throw new InvalidCastException("Need System.Windows.Forms.GroupListViewCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
