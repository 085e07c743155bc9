using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEventParser
{
    #pragma warning disable 1591

    #if !LT_NOCODESUMMARIES
    #endif
    public static class ClassFactory
    {
        // ReSharper disable InconsistentNaming
            static private Dictionary<string, Dictionary<string, Type>> _nsMap;

        static ClassFactory()
        {
            _nsMap = new Dictionary<string, Dictionary<string, Type>>();


            Dictionary<string, Type> map = new Dictionary<string, Type>();

            map.Add("AstroCoords", typeof(ALRINO.Scheduler.VOEvent2.AstroCoords));
            map.Add("AstroCoordSystem", typeof(ALRINO.Scheduler.VOEvent2.AstroCoordSystem));
            map.Add("Author", typeof(ALRINO.Scheduler.VOEvent2.Author));
            map.Add("Citations", typeof(ALRINO.Scheduler.VOEvent2.Citations));
            map.Add("Data", typeof(ALRINO.Scheduler.VOEvent2.Data));
            map.Add("EventIVORN", typeof(ALRINO.Scheduler.VOEvent2.EventIVORN));
            map.Add("Field", typeof(ALRINO.Scheduler.VOEvent2.Field));
            map.Add("Field_Group", typeof(ALRINO.Scheduler.VOEvent2.Fields));
            map.Add("Group", typeof(ALRINO.Scheduler.VOEvent2.Group));
            map.Add("Group_Group", typeof(ALRINO.Scheduler.VOEvent2.Groups));
            map.Add("How", typeof(ALRINO.Scheduler.VOEvent2.How));
            map.Add("How_Group", typeof(ALRINO.Scheduler.VOEvent2.Hows));
            map.Add("Inference", typeof(ALRINO.Scheduler.VOEvent2.Inference));
            map.Add("Inference_Group", typeof(ALRINO.Scheduler.VOEvent2.Inferences));
            map.Add("ObsDataLocation", typeof(ALRINO.Scheduler.VOEvent2.ObsDataLocation));
            map.Add("ObservationLocation", typeof(ALRINO.Scheduler.VOEvent2.ObservationLocation));
            map.Add("ObservatoryLocation", typeof(ALRINO.Scheduler.VOEvent2.ObservatoryLocation));
            map.Add("Param", typeof(ALRINO.Scheduler.VOEvent2.Param));
            map.Add("Param_Group", typeof(ALRINO.Scheduler.VOEvent2.Params));
            map.Add("Position2D", typeof(ALRINO.Scheduler.VOEvent2.Position2D));
            map.Add("Position3D", typeof(ALRINO.Scheduler.VOEvent2.Position3D));
            map.Add("Reference", typeof(ALRINO.Scheduler.VOEvent2.Reference));
            map.Add("Table", typeof(ALRINO.Scheduler.VOEvent2.Table));
            map.Add("Table_Group", typeof(ALRINO.Scheduler.VOEvent2.Tables));
            map.Add("Time", typeof(ALRINO.Scheduler.VOEvent2.Time));
            map.Add("Time_Group", typeof(ALRINO.Scheduler.VOEvent2.Times));
            map.Add("TimeInstant", typeof(ALRINO.Scheduler.VOEvent2.TimeInstant));
            map.Add("TimeInstant_Group", typeof(ALRINO.Scheduler.VOEvent2.TimeInstants));
            map.Add("TR", typeof(ALRINO.Scheduler.VOEvent2.TR));
            map.Add("Value2", typeof(ALRINO.Scheduler.VOEvent2.Value2));
            map.Add("Value3", typeof(ALRINO.Scheduler.VOEvent2.Value3));
            map.Add("VOEvent", typeof(ALRINO.Scheduler.VOEvent2.VOEvent));
            map.Add("What", typeof(ALRINO.Scheduler.VOEvent2.What));
            map.Add("What_Group", typeof(ALRINO.Scheduler.VOEvent2.Whats));
            map.Add("WhereWhen", typeof(ALRINO.Scheduler.VOEvent2.WhereWhen));
            map.Add("WhereWhen_Group", typeof(ALRINO.Scheduler.VOEvent2.WhereWhens));
            map.Add("Who", typeof(ALRINO.Scheduler.VOEvent2.Who));
            map.Add("Why", typeof(ALRINO.Scheduler.VOEvent2.Why));
            map.Add("Why_Group", typeof(ALRINO.Scheduler.VOEvent2.Whys));
            
            _nsMap.Add(@"http://www.ivoa.net/xml/VOEvent/v2.0", map);
            
           
        }

        public static XmlObjectBase FromXml(string xmlIn) 
        {
            return FromXml(xmlIn, SerializationContext.Default);
        }

        /// <summary>
        /// Deserializes data from XML 
        /// </summary>
        /// <param name="xmlIn">XML to deserialize from</param>
        public static XmlObjectBase FromXml(string xmlIn, SerializationContext context)
        {
            XmlDocument xDoc = XmlObjectBase.LoadXmlDocument(xmlIn, context);
            return FromXmlElement(xDoc.DocumentElement, context);
        }


        public static XmlObjectBase FromXmlFile(string FileName) 
        {
            return FromXmlFile(FileName, SerializationContext.Default);
        }

        /// <summary>
        /// Deserializes data from an XML file
        /// </summary>
        /// <param name="FileName">file containing the XML to deserialize data from</param>
        public static XmlObjectBase FromXmlFile(string FileName, SerializationContext context)
        {
            using (Stream str = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return FromXmlStream(str, context);
            }
        }

        public static XmlObjectBase FromXmlStream(Stream stream) 
        {
            return FromXmlStream(stream, SerializationContext.Default);
        }

        /// <summary>
        /// Deserializes data from an XML stream
        /// </summary>
        /// <param name="stream">Stream containing the XML to deserialize data from</param>
        public static XmlObjectBase FromXmlStream(Stream stream, SerializationContext context)
        {
            XmlDocument xDoc = XmlObjectBase.LoadXmlDocument(stream, context);
            return FromXmlElement(xDoc.DocumentElement, context);
        }

        public static XmlObjectBase FromXmlElement(XmlElement xmlParent) 
        {
            return FromXmlElement(xmlParent, SerializationContext.Default);
        }
        /// <summary>
        /// Performs serialization of XML as part of a visitor pattern.
        /// </summary> 
        public static XmlObjectBase FromXmlElement(XmlElement xmlParent, SerializationContext context)
        {
            XmlObjectBase newObject = null;
          
            string s; string ns;
            if (ClassFactoryHelper.GetElementType(xmlParent) == "")
            {
                s = xmlParent.LocalName;
                ns = xmlParent.NamespaceURI;
            }
            else
            {
                s = ClassFactoryHelper.GetElementType(xmlParent);
                ns = ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent);
            }
            newObject = ClassFactoryHelper.CreateObject(_nsMap, s, ns, context);
            
            if (newObject == null)
            {
                throw new LtException(string.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", s, ns));
            }
           
            newObject.FromXmlElement(xmlParent, context);
            return newObject;
        }

    }
}
