namespace ALRINO.Scheduler.VOEventParser
{
	using System.Xml.Schema;
	using LiquidTechnologies.Runtime.Net35;

	// Dummy class just to execute some code to configure the parser with the license and interfaces.

	class Registration
	{
		/// <summary>
		/// Runs once, from the static field initializer below, the first time the class is touched.
		/// It sets the license and the process-wide serializer defaults before any element is
		/// built.
		/// </summary>
		static int RegisterLicense()
		{			
			XmlObjectBase.Register("Example Licensee ","VOEvent-v2.0-RBD.xsd","YOUR-LICENSE-KEY");
			SerializationContext.Default.SchemaType = SchemaType.XSD;
			// The "xs" prefix is bound to the XML Schema instance namespace for every document
			// serialized through the default context.
			SerializationContext.Default.NamespaceAliases["xs"] = "http://www.w3.org/2001/XMLSchema-instance";
			return 1;
		}	
		/// <summary>
		/// The value only exists to force RegisterLicense to run. Element Init methods assign it to
		/// reach this class and trigger that initializer.
		/// </summary>
		public static int iRegistrationIndicator = RegisterLicense();
	}
}
