/*
 * Converts a TreeListColumn for the property grid and for designer serialization. As a string it
 * shows "Caption, Fieldname". As an InstanceDescriptor it rebuilds the column through its (string,
 * string) constructor. Any other conversion falls back to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
	/// <summary>
	/// Summary description for ColumnConverter.
	/// </summary>
	internal class ColumnConverter : ExpandableObjectConverter
	{
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor) || destType == typeof(string)) return true;
            return base.CanConvertTo(context, destType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                // The string branch casts without a type check, so value must be a TreeListColumn
                // here.
                TreeListColumn col = (TreeListColumn)value;
                return string.Format("{0}, {1}", col.Caption, col.Fieldname);
            }
            if (destType == typeof(InstanceDescriptor) && value is TreeListColumn)
            {
                TreeListColumn col = (TreeListColumn)value;
                ConstructorInfo info1 = typeof(TreeListColumn).GetConstructor(new Type[] { typeof(string), typeof(string) });
                // The constructor gets Fieldname then Caption, the reverse of the string form. The
                // false marks the description as incomplete, so further property settings may be
                // serialized after construction.
                return new InstanceDescriptor(info1, new object[] { col.Fieldname, col.Caption }, false);
            }
            return base.ConvertTo(context, info, value, destType);
        }
	}
}
