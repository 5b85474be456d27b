/*
 * Tests filters, sort groups, custom sorts and the clip type store. TestXml writes an
 * IXmlSerializable to indented XML text and reads it into a fresh target, so each round trip
 * checks both the copied content and that ReadXml consumes exactly its element. The filter and
 * sort tests compare copies through their rendered statements, which are built from referenced
 * names, and check that clones are deep. The clip type test covers look-ups by id, name and event
 * string, and what each returns when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Objects;
using Xunit;

namespace EldaVo.Tests
{
    /// <summary>
    /// Writes objects to XML text as the library nests them and reads them back into a fresh
    /// instance, checking that the reader stops at the end of the text.
    /// </summary>
    internal static class TestXml
    {
        public static string Write(Action<XmlWriter> write)
        {
            var text = new StringWriter();
            // The text is read only after the writer is disposed, which flushes everything it
            // buffered; reading inside the using could miss the end of the document.
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                write(writer);
            }
            return text.ToString();
        }

        public static string Write(string element, IXmlSerializable value)
        {
            return Write(writer =>
            {
                // IXmlSerializable.WriteXml writes only the element's content, so the wrapping
                // element is added here.
                writer.WriteStartElement(element);
                value.WriteXml(writer);
                writer.WriteEndElement();
            });
        }

        public static T Read<T>(string xml, T target) where T : IXmlSerializable
        {
            // The reader starts before the first node, so ReadXml must move to the root element
            // itself.
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                target.ReadXml(reader);
                // After ReadXml, skipping whitespace must reach the end of the input; if ReadXml
                // stopped before the closing tag, MoveToContent lands on that tag and EOF is
                // false.
                reader.MoveToContent();
                Assert.True(reader.EOF, "the reader stopped before the end of the element");
            }
            return target;
        }
    }

    public class FiltersAndSortsTests
    {
        /// <summary>A play field reference that is not an ObjectReference.</summary>
        sealed class HashMark : IObjectReference
        {
            /// <summary>
            /// Only Id and Name carry data; the serialization members do nothing, so the tests that
            /// use this class rely on the name "Hash" alone.
            /// </summary>
            public ItemKey Id { get { return new ItemKey("Play.Hash"); } }
            public string Name { get { return "Hash"; } }
            public void GetObjectData(SerializationInfo info, StreamingContext context) { }
            public XmlSchema GetSchema() { return null; }
            public void ReadXml(XmlReader reader) { }
            public void WriteXml(XmlWriter writer) { }
        }

        /// <summary>
        /// Renders each criterion with ToString and, for a sub-filter, appends that filter's own
        /// criteria joined by | inside brackets, recursing, as in "Red zone[Yard is greater than
        /// 80]".
        /// </summary>
        static IEnumerable<string> Texts(IEnumerable<IFilterCriteria> criterias)
        {
            return criterias.Select(c => c.ToString() + (c.ObjReference is SubFilter
                ? "[" + string.Join("|", Texts(((SubFilter)c.ObjReference).FilterCriterias)) + "]" : ""));
        }

        [Fact]
        public void FilterObjectClonedAndReadBackFromXmlEqualsTheOriginal()
        {
            var down = new ObjectReference("Play.Down", "Down");
            var redZone = new SubFilter(new ItemKey(Guid.NewGuid()), "Red zone");
            redZone.FilterType = FilterType.Any;
            redZone.FilterCriterias.Add(new FilterCriteria(
                new FilterStatement(new ItemKey(Guid.NewGuid()), new ObjectReference("Play.Yard", "Yard"), Operand.GreaterThan, "80")));

            var filter = new FilterObject(new ItemKey(Guid.NewGuid()), "Third downs", FilterType.All, new FilterCriterias());
            filter.FilterCriterias.Add(new FilterCriteria(new FilterStatement(new ItemKey(Guid.NewGuid()), down, Operand.Equal, "3")));
            filter.FilterCriterias.Add(new FilterCriteria(redZone));
            filter.HeadingGroup = new ObjectReference(Guid.NewGuid(), "Scouting headings");
            filter.SortCriterias.Add(new SortCriteria(new Sort(new ItemKey(Guid.NewGuid()), SortType.Alpha, SortDirection.Desc, null, down)));
            filter.FilterColor = 0xFF00;

            IFilterCriteria first = filter.FilterCriterias.First();
            // The clone gets an empty id while keeping the name, type, colour and content; its
            // criteria are new objects, and the original's first criterion is untouched.
            var clone = (FilterObject)filter.Clone();
            Assert.Equal(Guid.Empty, (Guid)clone.Id);
            Assert.Equal(0xFF00, clone.FilterColor);
            Assert.Same(first, filter.FilterCriterias.First());
            Assert.NotSame(first, clone.FilterCriterias.First());

            // Each check runs on the clone and on an XML copy of it; SerializeReference gets the
            // bare writer, with no wrapping element added by TestXml.
            foreach (FilterObject copy in new[] { clone, TestXml.Read(TestXml.Write(clone.SerializeReference), new FilterObject("read")) })
            {
                Assert.Equal("Third downs", copy.Name);
                Assert.Equal(FilterType.All, copy.FilterType);
                Assert.Equal(new[] { "Down is equal to 3", "Red zone[Yard is greater than 80]" }, Texts(copy.FilterCriterias));
                Assert.Equal(FilterType.Any, ((SubFilter)copy.FilterCriterias.Last().ObjReference).FilterType);
                // HeadingGroup compares equal across the clone and the XML copy, and its name
                // travels with it.
                Assert.Equal(filter.HeadingGroup, copy.HeadingGroup);
                Assert.Equal("Scouting headings", copy.HeadingGroup.Name);
                // A plain sort reads as the field name, "sorted", then the sort type and the
                // direction.
                Assert.Equal(new[] { "Down sorted Alpha Desc" },
                    copy.SortCriterias.Select(s => ((Sort)s.ObjReference).SortStatement()));
            }

            // The cloned sub-filter has criteria of its own.
            ((SubFilter)clone.FilterCriterias.Last().ObjReference).FilterCriterias.Clear();
            Assert.Single(redZone.FilterCriterias);
            // A criterion with no reference clones to null rather than to an empty criterion.
            Assert.Null(new FilterCriteria().Clone());
            // A statement on a field that is not an ObjectReference still prints that field's
            // Name.
            Assert.Equal("Hash is equal to 1", new FilterStatement(new ItemKey(Guid.NewGuid()), new HashMark(), Operand.Equal, "1").ToString());

            // A filter with no criteria yet is stored and read back as well.
            var allPlays = new FilterObject(new ItemKey(Guid.NewGuid()), "All plays", FilterType.Any, new FilterCriterias());
            allPlays = TestXml.Read(TestXml.Write(allPlays.SerializeReference), new FilterObject("read"));
            Assert.Empty(allPlays.FilterCriterias);
            Assert.Equal(FilterType.Any, allPlays.FilterType);
        }

        [Fact]
        public void SortGroupStatementsFollowTheirCriteriaAndDirections()
        {
            var formation = new ObjectReference("Play.Formation", "Formation");
            var values = new CustomSortValues(new[] { "", "Pass", "Run" }.Select(v => (ICustomSortValue)new CustomSortValue(new ItemKey(Guid.NewGuid()), v)).ToList());
            var runFirst = new CustomSort(new ItemKey(Guid.NewGuid()), "Run first", formation, values);
            var group = new SortGroup(new ItemKey(Guid.NewGuid()), "Tendencies", null);
            group.AddRange(new ISortCriteria[]
            {
                new SortCriteria(new Sort(new ItemKey(Guid.NewGuid()), SortType.Alpha, SortDirection.Asc, null, new ObjectReference("Team", "Team"))),
                new SortCriteria(new Sort(new ItemKey(Guid.NewGuid()), SortType.Freq, SortDirection.Desc, null, new ObjectReference("Play.Down", "Down"))),
                new SortCriteria(new Sort(new ItemKey(Guid.NewGuid()), SortType.Custom, SortDirection.Asc, runFirst, formation)),
            });

            // A custom sort prints its own name and the field's name with no direction, as in
            // "Custom Sort Run first for Formation".
            Assert.Equal(new[] { "Team sorted Alpha Asc", "Down sorted Freq Desc", "Custom Sort Run first for Formation" },
                group.Select(c => ((Sort)c.ObjReference).SortStatement()));
            ((SortGroup)group.Clone()).Clear();
            // Clearing the clone left three entries here, so Clone copied the list.
            Assert.Equal(3, group.Count);
            // An empty SortCriteria clones to null.
            Assert.Null(new SortCriteria().Clone());
            var hash = new HashMark();
            // The custom sort keeps the given reference object itself as its PlayField.
            Assert.Same(hash, new CustomSort(new ItemKey(Guid.NewGuid()), "Hash first", hash, values).PlayField);
            Assert.Equal("Hash sorted Freq Asc", new Sort(new ItemKey(Guid.NewGuid()), SortType.Freq, SortDirection.Asc, null, hash).SortStatement());

            // The XML is read into a fresh CustomSort, so only what ReadXml restores is seen.
            CustomSort read = TestXml.Read(TestXml.Write("CustomSort", runFirst), new CustomSort(new ItemKey(Guid.Empty), "read"));
            // The ?? "" below lets one expectation cover both the clone, which may keep "", and
            // the XML copy, which gives null.
            foreach (IEnumerable<ICustomSortValue> copy in new[] { (IEnumerable<ICustomSortValue>)values.Clone(), read.CustomSortValues })
            {
                // An empty sort value is not written, so it reads back as null.
                Assert.Equal(new[] { "", "Pass", "Run" }, copy.Select(v => v.SortValue ?? ""));
            }
        }

        [Fact]
        public void ClipTypeStoreFindsClipTypesByIdNameAndVendorEvent()
        {
            var shot = new ClipType(Guid.NewGuid(), "Shot") { ScoutedPRITANEXEventString = "SHOT", NonscoutedPRITANEXEventString = "OPP SHOT" };
            var faceoff = new ClipType(Guid.NewGuid(), "Faceoff") { ScoutedPRITANEXEventString = "FAC", NonscoutedPRITANEXEventString = "FAC" };
            var store = new ClipTypeStore();
            // Faceoff goes in first, so every hit on shot comes from searching past another entry.
            store.ClipTypes.Add(faceoff);
            store.ClipTypes.Add(shot);

            Assert.Same(shot, store.GetClipTypeById((Guid)shot.Id, true));
            // Names match without regard to case.
            Assert.Same(shot, store.GetClipTypeByName("shot", true));
            // With true the scouted string is matched, also without regard to case; with false the
            // nonscouted one is, so "OPP SHOT" is found only with false.
            Assert.Same(shot, store.GetClipTypeByPritanexEventString("shot", true));
            Assert.Same(shot, store.GetClipTypeByPritanexEventString("OPP SHOT", false));
            Assert.Null(store.GetClipTypeByPritanexEventString("OPP SHOT", true));

            // A missing id or name gives null when the flag is true; with false, a missing name
            // gives a default clip type, compared here by Id only.
            Assert.Null(store.GetClipTypeById(Guid.NewGuid(), true));
            Assert.Null(store.GetClipTypeByName("Hit", true));
            Assert.Equal(ClipType.DefaultClipType().Id, store.GetClipTypeByName("Hit", false).Id);
        }
    }
}
