/*
 * Exercises the generated VOEvent classes and ClassFactory against a sample file copied next to
 * the test binaries and against small documents built inline. Parsing starts at a ClassFactory
 * entry point, which picks the class from the root element name or xsi:type and returns an
 * XmlObjectBase that the tests cast and inspect. Writing goes through ToXml, and round trips
 * compare the written text of a reparsed object with the first. The tests pin down the rules the
 * classes keep: one branch per choice group, optional parts written only while their IsValid flag
 * is set, mandatory content and restrictions enforced, and enum defaults for absent attributes.
 */
using System;
using System.IO;
using System.Xml;
using ALRINO.Scheduler.VOEventParser;
using LiquidTechnologies.Runtime.Net35;
using Xunit;

namespace ALRINO.Scheduler.VOEvent2.Tests
{
    public class VOEventTests
    {
        /// <summary>
        /// Root puts every inline root element in this namespace; the unqualified VOEvent case in
        /// ClassComesFromElementNameOrXsiType shows that a root outside it is refused.
        /// </summary>
        private const string Ns = "http://www.ivoa.net/xml/VOEvent/v2.0";
        /// <summary>
        /// Resolved from the test output directory, so grb-sample.xml must be copied to the build
        /// output for every sample-based test to find it.
        /// </summary>
        private static readonly string SamplePath = Path.Combine(AppContext.BaseDirectory, "grb-sample.xml");

        private static VOEvent Parse(string xml)
        {
            // Assert.IsType fails the test unless the factory returned exactly a VOEvent, and
            // hands back the typed object, so callers need no cast.
            return Assert.IsType<VOEvent>(ClassFactory.FromXml(xml));
        }

        private static VOEvent Sample()
        {
            // Reads and parses the file anew on each call, so a test that changes the returned
            // event never affects another.
            return Parse(File.ReadAllText(SamplePath));
        }

        /// <summary>A root element in the VOEvent namespace, e.g. Root("Position2D", "...").</summary>
        private static string Root(string name, string attributes, string content)
        {
            // Only the root carries the v prefix; children in content are written unprefixed and
            // so belong to no namespace, which the tests show the parser accepts. With empty
            // attributes the tag gets a trailing space, which XML allows.
            return "<v:" + name + " xmlns:v='" + Ns + "' " + attributes + ">" + content + "</v:" + name + ">";
        }

        // ---------------------------------------------------------------- parse

        [Theory]
        [InlineData("FromXml")]
        [InlineData("FromXmlFile")]
        [InlineData("FromXmlStream")]
        [InlineData("FromXmlElement")]
        public void SampleParsesThroughEachClassFactoryEntry(string entry)
        {
            // Each InlineData value picks one entry point, and all four must yield the same
            // VOEvent, so the assertions after the branch are shared.
            XmlObjectBase parsed;
            if (entry == "FromXml")
                parsed = ClassFactory.FromXml(File.ReadAllText(SamplePath));
            else if (entry == "FromXmlFile")
                parsed = ClassFactory.FromXmlFile(SamplePath);
            else if (entry == "FromXmlStream")
                using (Stream s = File.OpenRead(SamplePath))
                    parsed = ClassFactory.FromXmlStream(s);
            else
            {
                // FromXmlElement takes an already loaded DOM element, so the file is loaded into
                // an XmlDocument first and its root element is passed on.
                XmlDocument doc = new XmlDocument();
                doc.Load(SamplePath);
                parsed = ClassFactory.FromXmlElement(doc.DocumentElement);
            }
            VOEvent ev = Assert.IsType<VOEvent>(parsed);

            Assert.Equal("2.0", ev.Version);
            Assert.Equal("ivo://example.org/GRB#Pos_532871-729", ev.Ivorn);
            Assert.Equal(Enumerations.RoleValues.Observation, ev.Role);
            Assert.Equal("Burst position notice", ev.Description);
            // An absent optional class reads as null, unlike an unset optional value such as
            // Title, which throws LtInvalidStateException.
            Assert.Null(ev.Reference);

            Assert.Equal("ivo://example.org/gcn", ev.Who.AuthorIVORN);   // collapsed
            // Dates are compared through ToString, so the text form read without a zone suffix is
            // kept as it was; the Expires check below shows a trailing Z kept the same way.
            Assert.Equal("2012-09-07T22:49:12", ev.Who.Date.ToString());
            Assert.Equal("VO-GCN", ev.Who.Author.ShortName);
            Assert.Equal("observer@example.org", ev.Who.Author.ContactEmail);
            // The flag reports the optional Title as absent from the parsed sample.
            Assert.False(ev.Who.Author.IsValidTitle);

            // What holds a list of choice groups; in the sample these select a run of params_, a
            // run of Groups and a Descriptions entry, in that order.
            Assert.Equal(3, ev.What.What_Groups.Count);
            Whats parameters = ev.What.What_Groups[0];
            // ChoiceSelectedElement names the selected branch by its property name in code, here
            // params_, not by its XML element name.
            Assert.Equal("params_", parameters.ChoiceSelectedElement);
            Assert.Equal(3, parameters.params_.Count);
            Assert.Equal("TrigID", parameters.params_[1].Name);
            Assert.Equal("meta.id", parameters.params_[1].Ucd);
            Assert.Equal(Enumerations.DataType.string_, parameters.params_[0].DataType);
            Param intensity = parameters.params_[2];
            Assert.Equal(Enumerations.DataType.int_, intensity.DataType);
            Assert.Equal("cts", intensity.Unit);
            // Param_Groups is again a list of choice groups: the first selects a Description, the
            // second References.
            Assert.Equal("Peak intensity of the burst", intensity.Param_Groups[0].Description);
            Assert.Equal("url", intensity.Param_Groups[1].References[0].Type);
            Group group = ev.What.What_Groups[1].Groups[0];
            Assert.Equal("Solution_Status", group.Name);
            Assert.Equal(Enumerations.DataType.float_, group.Group_Groups[0].params_[1].DataType);
            Assert.Equal("Flags of the on-board solution", group.Group_Groups[1].Description);
            Assert.Equal("The position of a burst found on board.", ev.What.What_Groups[2].Descriptions[0]);

            ObsDataLocation location = ev.WhereWhen.WhereWhen_Groups[0].ObsDataLocation;
            Assert.Equal("GEOLUN", location.ObservatoryLocation.Id);
            Assert.Equal(Enumerations.IdValues.UTCMinusFK5MinusGEO, location.ObservationLocation.AstroCoordSystem.Id);
            AstroCoords coords = location.ObservationLocation.AstroCoords;
            Assert.Equal(Enumerations.IdValues.UTCMinusFK5MinusGEO, coords.Coord_system_id);
            Assert.Equal("s", coords.Time.Unit);
            Assert.Equal("2012-09-07T22:47:53.98", coords.Time.Time_Groups[0].TimeInstant.TimeInstant_Groups[0].ISOTime);
            Assert.Equal("Dec", coords.Position2D.Name2);
            // The float asserts compare exactly, since the text read and the literal give the same
            // float, so no tolerance is needed.
            Assert.Equal(251.1213f, coords.Position2D.Value2.C1);
            Assert.Equal(38.5412f, coords.Position2D.Value2.C2);
            Assert.Equal(0.05f, coords.Position2D.Error2Radius);
            // Position3D is an optional class not present in the sample, so it reads as null.
            Assert.Null(coords.Position3D);

            Assert.Equal("Satellite, burst alert telescope", ev.How.How_Groups[0].Description);
            Assert.Equal("http://example.org/instrument.html", ev.How.How_Groups[1].Reference.Uri);

            Assert.Equal(0.95f, ev.Why.Importance);
            Assert.Equal("2012-09-14T22:49:12Z", ev.Why.Expires.ToString());
            Inference inference = ev.Why.Why_Groups[0].Inference;
            Assert.Equal(0.98f, inference.Probability);
            Assert.Equal("associated", inference.Relation);
            Assert.Equal("process.variation.burst;em.gamma", inference.Inference_Groups[0].Concept);
            Assert.Equal("GRB 120907A", inference.Inference_Groups[1].Name);

            // EventIVORN exposes its element text as PrimitiveValue and its cite attribute as an
            // enumeration.
            Assert.Equal(Enumerations.CiteValues.Supersedes, ev.Citations.EventIVORNs[0].Cite);
            Assert.Equal("ivo://example.org/GRB#Pos_532871-728", ev.Citations.EventIVORNs[0].PrimitiveValue);
            Assert.Equal("Refined position", ev.Citations.Description);
        }

        /// <summary>
        /// Each case gives a document and the class expected, or null when the factory must throw
        /// LtException: an unknown element name, a VOEvent outside the namespace, and an xsi:type
        /// naming no class. In the last case the element name Link is unknown, yet xsi:type selects
        /// Reference.
        /// </summary>
        [Theory]
        [InlineData("<v:Event xmlns:v='" + Ns + "'/>", null)]
        [InlineData("<VOEvent version='2.0' ivorn='x'/>", null)]
        [InlineData("<v:VOEvent xmlns:v='" + Ns + "' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='v:Nothing' version='2.0' ivorn='x'/>", null)]
        [InlineData("<Link xmlns:v='" + Ns + "' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='v:Reference' uri='http://x'/>", typeof(Reference))]
        public void ClassComesFromElementNameOrXsiType_ElseLtException(string xml, Type expected)
        {
            if (expected == null)
                Assert.Throws<LtException>(() => ClassFactory.FromXml(xml));
            else
                Assert.IsType(expected, ClassFactory.FromXml(xml));
        }

        // ---------------------------------------------------------------- build, change, write

        [Fact]
        public void VOEventBuiltInCodeWritesXmlThatParsesToTheSameValues()
        {
            // Builds an event with one entry in each top-level section using only object
            // initializers, setters and collection Adds.
            VOEvent ev = new VOEvent { Ivorn = "ivo://example.org/test#1", Role = Enumerations.RoleValues.Test };
            ev.Who = new Who { AuthorIVORN = "ivo://example.org/me", Author = new Author { ContactName = "Me" } };
            Whats parameters = new Whats();
            parameters.params_.Add(new Param { Name = "mag", Value = "17.5", DataType = Enumerations.DataType.float_ });
            ev.What = new What();
            ev.What.What_Groups.Add(parameters);
            ObsDataLocation location = new ObsDataLocation();
            // ObservatoryLocation and ObservationLocation are set without being created, so a new
            // ObsDataLocation already holds instances of these children; Position2D.Value2 below
            // works the same way.
            location.ObservatoryLocation.Id = "GEOLUN";
            location.ObservationLocation.AstroCoordSystem.Id = Enumerations.IdValues.UTCMinusICRSMinusTOPO;
            Position2D position = new Position2D { Unit = "deg", Error2Radius = 0.1f };
            position.Value2.C1 = 10.5f;
            position.Value2.C2 = -20.25f;
            location.ObservationLocation.AstroCoords.Position2D = position;
            ev.WhereWhen = new WhereWhen();
            ev.WhereWhen.WhereWhen_Groups.Add(new WhereWhens { ObsDataLocation = location });
            ev.How = new How();
            ev.How.How_Groups.Add(new Hows { Description = "CCD camera" });
            Inference inference = new Inference { Probability = 0.7f };
            inference.Inference_Groups.Add(new Inferences { Concept = "em.opt" });
            ev.Why = new Why { Importance = 0.5f };
            ev.Why.Why_Groups.Add(new Whys { Inference = inference });
            ev.Citations = new Citations();
            ev.Citations.EventIVORNs.Add(new EventIVORN { Cite = Enumerations.CiteValues.Followup, PrimitiveValue = "ivo://example.org/test#0" });

            string xml = ev.ToXml();
            VOEvent back = Parse(xml);

            // Comparing the written text of the built event and its reparsed copy checks that
            // every value survives, not only the ones asserted below.
            Assert.Equal(xml, back.ToXml());
            Assert.Equal(Enumerations.RoleValues.Test, back.Role);
            Assert.Equal("Me", back.Who.Author.ContactName);
            Assert.Equal(Enumerations.DataType.float_, back.What.What_Groups[0].params_[0].DataType);
            Assert.Equal("17.5", back.What.What_Groups[0].params_[0].Value);
            ObservationLocation observation = back.WhereWhen.WhereWhen_Groups[0].ObsDataLocation.ObservationLocation;
            Assert.Equal(Enumerations.IdValues.UTCMinusICRSMinusTOPO, observation.AstroCoordSystem.Id);
            Assert.Equal(-20.25f, observation.AstroCoords.Position2D.Value2.C2);
            Assert.Equal("CCD camera", back.How.How_Groups[0].Description);
            Assert.Equal(0.7f, back.Why.Why_Groups[0].Inference.Probability);
            Assert.Equal("em.opt", back.Why.Why_Groups[0].Inference.Inference_Groups[0].Concept);
            Assert.Equal("ivo://example.org/test#0", back.Citations.EventIVORNs[0].PrimitiveValue);
            // Description was never set on the built event, so its flag is still false after the
            // round trip.
            Assert.False(back.IsValidDescription);
        }

        [Fact]
        public void ParsedVOEventChangedInCodeWritesItsChangesBack()
        {
            VOEvent ev = Sample();
            Assert.Equal(ev.ToXml(), Parse(ev.ToXml()).ToXml());   // nothing lost on the way round

            ev.Role = Enumerations.RoleValues.Utility;
            // Clearing a flag is how an optional part is removed; the assertions below show the
            // removal survives writing and reading.
            ev.IsValidDescription = false;
            ev.Who.Author.IsValidContactPhone = false;
            ev.What.What_Groups[0].params_[0].Value = "62";
            ev.Why.Why_Groups[0].Inference.Probability = 0.5f;
            ev.Citations.EventIVORNs[0].Cite = Enumerations.CiteValues.Retraction;
            string xml = ev.ToXml();
            VOEvent back = Parse(xml);

            // contactPhone is the XML name of the element removed by clearing IsValidContactPhone.
            Assert.DoesNotContain("contactPhone", xml);
            Assert.Equal(Enumerations.RoleValues.Utility, back.Role);
            Assert.False(back.IsValidDescription);
            Assert.False(back.Who.Author.IsValidContactPhone);
            Assert.Equal("62", back.What.What_Groups[0].params_[0].Value);
            Assert.Equal(0.5f, back.Why.Why_Groups[0].Inference.Probability);
            Assert.Equal(Enumerations.CiteValues.Retraction, back.Citations.EventIVORNs[0].Cite);
        }

        [Fact]
        public void UnknownEnumerationFailsAndUnsetOptionalCannotBeRead()
        {
            // Swaps the role attribute text in the raw sample for a value outside the enumeration,
            // so the failure comes from the enum conversion while reading.
            string bad = File.ReadAllText(SamplePath).Replace("role=\"observation\"", "role=\"rumour\"");
            Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(bad));

            VOEvent ev = Sample();
            // Reading an optional value whose flag is false throws rather than returning a
            // default.
            Assert.Throws<LtInvalidStateException>(() => ev.Who.Author.Title);
            // Clearing the flag on a value that was read makes it unreadable as well.
            ev.Why.IsValidImportance = false;
            Assert.Throws<LtInvalidStateException>(() => ev.Why.Importance);
        }

        // ---------------------------------------------------------------- the rules that parsing and writing rest on

        [Fact]
        public void Choice_HoldsOneBranchAndWritesOnlyTheSelectedOne()
        {
            // Params is a choice: setting a branch selects it and clears the others, so
            // Description is replaced by References, which Value then replaces and empties.
            Params choice = new Params { Description = "d" };
            choice.References.Add(new Reference { Uri = "http://x" });
            Assert.Equal("References", choice.ChoiceSelectedElement);
            Assert.False(choice.IsValidDescription);
            choice.Value = "v";
            Assert.Equal(0, choice.References.Count);
            choice.IsValidDescription = true;   // a flag set directly does not select its branch

            // Only the selected Value branch is written, even though IsValidDescription was forced
            // true above.
            Param param = new Param { Name = "p" };
            param.Param_Groups.Add(choice);
            string xml = param.ToXml();
            Assert.DoesNotContain("Description", xml);
            Assert.DoesNotContain("Reference", xml);
            // Assert.Single confirms that the one Value element reads back as exactly one Params
            // group.
            Params back = Assert.Single(((Param)ClassFactory.FromXml(xml)).Param_Groups);
            Assert.Equal("Value", back.ChoiceSelectedElement);
            Assert.Equal("v", back.Value);

            // Read, each run of one branch becomes a group of its own.
            What what = (What)ClassFactory.FromXml(Root("What", "", "<Param name='a'/><Param name='b'/><Group/><Param name='c'/>"));
            // Two Params, one Group, then one Param give three groups, the first holding both
            // leading Params.
            Assert.Equal(new[] { "params_", "Groups", "params_" }, Array.ConvertAll(new[] { 0, 1, 2 }, i => what.What_Groups[i].ChoiceSelectedElement));
            Assert.Equal(2, what.What_Groups[0].params_.Count);
            // Adding to another branch's collection switches the choice and empties the first
            // branch.
            what.What_Groups[0].Groups.Add(new Group());
            Assert.Equal(0, what.What_Groups[0].params_.Count);
        }

        [Fact]
        public void OptionalPartsAreWrittenOnlyWhileValid()
        {
            Author author = new Author { ContactName = "Me", Contributor = "You" };
            author.IsValidContributor = false;
            // Setting the flag without a value makes Title valid but empty.
            author.IsValidTitle = true;
            string xml = author.ToXml();
            Assert.DoesNotContain("contributor", xml);

            Author back = (Author)ClassFactory.FromXml(xml);
            Assert.Equal("Me", back.ContactName);
            Assert.Equal("", back.Title);   // valid though empty: written as an empty element
            Assert.False(back.IsValidContributor);
            Assert.False(back.IsValidShortName);
        }

        /// <summary>
        /// Each case is the smallest document that lacks one mandatory part or holds one unexpected
        /// child; the trailing comments name the rule each breaks.
        /// </summary>
        [Theory]
        [InlineData("VOEvent", "version='2.0'", "")]                                             // mandatory attribute ivorn
        [InlineData("Position2D", "", "<Value2><C1>1</C1><C2>2</C2></Value2>")]                  // mandatory element Error2Radius
        [InlineData("ObsDataLocation", "", "<ObservatoryLocation/>")]                            // mandatory class ObservationLocation
        [InlineData("Citations", "", "<Description>x</Description>")]                            // collection below its minOccurs
        [InlineData("Who", "", "<Author/><Unknown/>")]                                           // element the class has no place for
        public void MissingMandatoryOrUnexpectedContentFailsToRead(string root, string attributes, string content)
        {
            Assert.Throws<LtException>(() => ClassFactory.FromXml(Root(root, attributes, content)));
        }

        [Fact]
        public void CollectionsReadTheirItemsAndKeepTheirMinimumOnWrite()
        {
            // The second TD has spaces inside and around its text; they are kept as read, not
            // trimmed.
            Data data = (Data)ClassFactory.FromXml(Root("Data", "", "<TR><TD>1</TD><TD> a b </TD></TR><TR><TD>2</TD></TR>"));
            Assert.Equal(2, data.TRS.Count);
            Assert.Equal(new[] { "1", " a b " }, data.TRS[0].TDS);
            Assert.Equal(data.ToXml(), ((Data)ClassFactory.FromXml(data.ToXml())).ToXml());

            // A new How has no How_Groups, below its collection minimum, so writing fails; the
            // minimum is enforced on write, not on construction.
            Assert.Throws<LtInvalidStateException>(() => new How().ToXml());
        }

        /// <summary>
        /// Each case names the exception expected: LtInvalidValueException for text refused by a
        /// conversion or restriction, LtInvalidStateException for a version other than the fixed
        /// one.
        /// </summary>
        [Theory]
        [InlineData("Inference", "probability='1.5'", "<Name>x</Name>", typeof(LtInvalidValueException))]   // attribute restriction 0.0..1.0
        [InlineData("Value2", "", "<C1>north</C1><C2>1</C2>", typeof(LtInvalidValueException))]             // text the float conversion refuses
        [InlineData("VOEvent", "version='1.1' ivorn='x'", "", typeof(LtInvalidStateException))]              // fixed value
        public void RefusedTextFailsToRead(string root, string attributes, string content, Type expected)
        {
            Assert.Throws(expected, () => ClassFactory.FromXml(Root(root, attributes, content)));
        }

        [Fact]
        public void RestrictionIsCheckedWhenAValueIsSet()
        {
            Inference inference = new Inference { Probability = 0.25f };
            // The setter checks the restriction and throws before storing, so the earlier value is
            // kept.
            Assert.Throws<LtInvalidValueException>(() => inference.Probability = 1.5f);
            Assert.Equal(0.25f, inference.Probability);
        }

        [Fact]
        public void EnumerationDefaultAppliesWhenAbsentAndWritesThroughItsToString()
        {
            // The document has no role attribute, so Role reads as the enumeration default.
            VOEvent ev = Parse(Root("VOEvent", "version='2.0' ivorn='x'", ""));
            Assert.Equal(Enumerations.RoleValues.Observation, ev.Role);
            ev.Role = Enumerations.RoleValues.Prediction;
            // Prediction is written as lowercase prediction, so the attribute text comes from the
            // enum's string form rather than its member name.
            Assert.Contains("role=\"prediction\"", ev.ToXml());
        }
    }
}
