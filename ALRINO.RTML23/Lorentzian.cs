/*
 * Carries the Lorentzian moon avoidance from RTML into the scheduler: the library fills Distance
 * and Width from the child elements their attributes name, and Importer copies them into the
 * MoonAvoidance constraint as parameters 0 and 1, Distance first.
 */
namespace ALRINO.RTML23 
{

using System;
using LiquidTechnologies.Runtime.Net35;

   /// <summary>
   /// The Moon_Seq pseudo-element: the Lorentzian moon avoidance, written inline in its Moon as a
   /// Distance and a Width, both mandatory.
   /// </summary>
   [XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.PseudoElement,"Moon_Seq","",false,false,false)]
   public class Lorentzian : XmlCommonBase
   {
      /// <summary>
      /// Uses Moon_Seq as the element name, the same name the class attribute declares.
      /// </summary>
      public Lorentzian() : base()
      {
         _elementName = "Moon_Seq";

         Init();
      }

      /// <summary>
      /// Lets the caller choose the element name; Clone passes the current name through here.
      /// </summary>
      public Lorentzian(string elementName) : base()
      {
         _elementName = elementName;

         Init();
      }

      /// <summary>
      /// Both values restart at 0.0, so an object that has not been read reports zero distance and
      /// zero width.
      /// </summary>
      protected override void Init()
      {
         Registration.iRegistrationIndicator = 0;

         m_Distance = 0.0;
         m_Width = 0.0;
      }

      public override object Clone()
      {
        // Going through the named constructor keeps this element name on the copy; Init zeroes the
        // fields, and the two lines below then overwrite those zeros.
        Lorentzian c = new Lorentzian(_elementName);
         c.m_Distance = m_Distance;
         c.m_Width = m_Width;
         return c;
      }

      /// <summary>
      /// Empty, so neither Moon_Seq nor its children carry an XML namespace.
      /// </summary>
      protected override string TargetNamespace
      {
         get
         {
            return "";
         }
      }


      [ElementInfoSeqPrimMnd("Distance", "", null, Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
      public System.Double Distance
      {
         get
         {      
            return m_Distance;
         }
         set
         {
            m_Distance = value; 
         }
      }


      [ElementInfoSeqPrimMnd("Width", "", null, Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
      public System.Double Width
      {
         get
         {      
            return m_Width;
         }
         set
         {
            m_Width = value; 
         }
      }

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


      protected double m_Distance;
      protected double m_Width;
   }


}
