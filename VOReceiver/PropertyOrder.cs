namespace ALRINO.Scheduler
{
  using System;

  /// <summary>
  /// Gives a property its place in the property grid; PropertySorter shows lower numbers first.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class PropertyOrderAttribute : Attribute
  {
    private int m_Order;

    public PropertyOrderAttribute(int order)
    {
      m_Order = order;
    }

    public int Order { get { return m_Order; } }
  }
}
