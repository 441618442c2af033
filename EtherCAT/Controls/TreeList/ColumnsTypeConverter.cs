/*
 * Makes the property grid show the column collection as the fixed text "(Columns Collection)",
 * while the expandable base still lets its entries be browsed.
 */
using System;
using System.ComponentModel;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
	/// <summary>
	/// Summary description for ColumnsTypeConverter.
	/// </summary>
	internal class ColumnsTypeConverter : ExpandableObjectConverter
	{
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(TreeListColumnCollection)) return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Every value, including null, yields the same label.
            if (destinationType == typeof(string)) return "(Columns Collection)";
            return base.ConvertTo(context, culture, value, destinationType);
        }
	}
}
