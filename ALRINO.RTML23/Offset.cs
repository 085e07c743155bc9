/*
 * Holds a pointing offset, the second branch of the ExposureOption choice. The library fills
 * RightAscension and Declination from the child elements their attributes name, converting each to
 * a double after collapsing its whitespace. Both values stay 0.0 until an element has been read.
 */
namespace ALRINO.RTML23 
{

using System;
using LiquidTechnologies.Runtime.Net35;

   /// <summary>
   /// The Picture_ChoiceA_Seq pseudo-element, the second branch of ExposureOption: an offset of the
   /// pointing, written inline in its Picture as a RightAscension and a Declination, both mandatory.
   /// </summary>
   [XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.PseudoElement,"Picture_ChoiceA_Seq","",false,false,false)]
   public class Offset : XmlCommonBase
   {
      /// <summary>
      /// Uses Picture_ChoiceA_Seq as the element name, matching the pseudo-element name in the
      /// class attribute.
      /// </summary>
      public Offset() : base()
      {
         _elementName = "Picture_ChoiceA_Seq";

         Init();
      }

      /// <summary>
      /// Lets the enclosing element give its own name; Clone relies on this to carry the name over.
      /// </summary>
      public Offset(string elementName) : base()
      {
         _elementName = elementName;

         Init();
      }

      /// <summary>
      /// Zeroes both values, so a new or reinitialised offset leaves the pointing unmoved.
      /// </summary>
      protected override void Init()
      {
         Registration.iRegistrationIndicator = 0;

         m_RightAscension = 0.0;
         m_Declination = 0.0;
      }

      public override object Clone()
      {
        // The named constructor runs Init, so the copied values must be assigned after it, as done
        // here.
        Offset c = new Offset(_elementName);
         c.m_RightAscension = m_RightAscension;
         c.m_Declination = m_Declination;
         return c;
      }

      protected override string TargetNamespace
      {
         get
         {
            return "";
         }
      }


      /// <summary>
      /// The setter stores the value exactly as given; this class checks neither range nor unit.
      /// </summary>
      [ElementInfoSeqPrimMnd("RightAscension", "", null, Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
      public System.Double RightAscension
      {
         get
         {      
            return m_RightAscension;
         }
         set
         {
            m_RightAscension = value; 
         }
      }


      [ElementInfoSeqPrimMnd("Declination", "", null, Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
      public System.Double Declination
      {
         get
         {      
            return m_Declination;
         }
         set
         {
            m_Declination = value; 
         }
      }

      /// <summary>
      /// An empty namespace, matching TargetNamespace, so the offset's elements are written
      /// unqualified.
      /// </summary>
      public override string Namespace
      {
         get
         {
            return "";
         }
      }

      public override XmlObjectBase GetBase()
      {
         return this;
      }


      protected double m_RightAscension;
      protected double m_Declination;
   }


}
