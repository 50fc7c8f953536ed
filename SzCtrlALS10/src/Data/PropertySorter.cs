/*
 * Makes an object expandable in a property grid, with its properties ordered by sorting the
 * descriptor collection on the names that GetType().GetProperties() returns.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SzCtrlALS10.Data
{
    /// <summary>
    /// Expandable converter that lists the properties in the order they are declared
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // value must not be null, since GetType is called on it below.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            string[] names = value.GetType().GetProperties().Select(u => u.Name).ToArray();
            // Sort puts the given names first, in array order, and any other descriptor after
            // them.
            return pdc.Sort(names);
        }
    }
}
