/*
 * Reorders the properties the grid receives by their PropertyOrder number, breaking ties by name.
 */
namespace ALRINO.Scheduler
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  /// <summary>
  /// TypeConverter that hands the property grid the properties in the order of their
  /// [PropertyOrder] (properties without one come first), ties broken by name.
  /// </summary>
  public class PropertySorter : ExpandableObjectConverter
  {
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
      List<PropertyDescriptor> props = new List<PropertyDescriptor>();
      foreach (PropertyDescriptor pd in pdc)
        props.Add(pd);
      // An ordinal name comparison settles equal orders, so the result does not depend on culture.
      props.Sort(delegate(PropertyDescriptor a, PropertyDescriptor b)
      {
        int c = OrderOf(a).CompareTo(OrderOf(b));
        return c != 0 ? c : string.CompareOrdinal(a.Name, b.Name);
      });
      string[] names = new string[props.Count];
      for (int i = 0; i < names.Length; i++)
        names[i] = props[i].Name;
      // Sorting the original collection by the name array keeps its descriptors and applies the
      // computed order.
      return pdc.Sort(names);
    }

    private static int OrderOf(PropertyDescriptor pd)
    {
      PropertyOrderAttribute attr = (PropertyOrderAttribute)pd.Attributes[typeof(PropertyOrderAttribute)];
      // A missing attribute counts as 0. For example, Alpha (unmarked), Beta [PropertyOrder(1)]
      // and Gamma (unmarked) are shown as Alpha, Gamma, Beta, while an order of -1 would come
      // before the unmarked ones.
      return attr == null ? 0 : attr.Order;
    }
  }
}
