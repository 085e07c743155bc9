namespace ALRINO.Scheduler.VOEventParser
{
    /// <summary>
    ///  An instance of this class represents an XML Schema global element or type definition,
    /// or a local XML Schema element that is defined by an XML Schema complex type that itself has a name.
    /// </summary>
    public abstract class XmlCommonBase : LiquidTechnologies.Runtime.Net35.XmlGeneratedClass
    {
        /// <summary>
        /// Creates an instance of the class ready for use.
        /// </summary>
        protected XmlCommonBase()
        {
        }
    }
}
