/*
 * Checks that a property-bag object keeps its id, trimmed name and typed values through an XML
 * round trip, a BinaryFormatter round trip and the copy constructor, and that ItemKey compares by
 * value. Sample keeps every typed property in the base Properties dictionary, under the same key
 * its interface declares in FieldKey, so each path must carry that dictionary across. MakeSample
 * builds one instance and AssertSameValues compares the result field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using EldaVo.ObjectModel;
using EldaVo.Objects;
using Xunit;

namespace EldaVo.Tests
{
    /// <summary>
    /// Each FieldKey string must match the Properties key used by the Sample accessor of the same
    /// name.
    /// </summary>
    public interface ISample
    {
        [FieldKey("Sample.Text")] string Text { get; set; }
        [FieldKey("Sample.Number")] int Number { get; set; }
        [FieldKey("Sample.Amount")] decimal Amount { get; set; }
        [FieldKey("Sample.When")] DateTime When { get; set; }
        [FieldKey("Sample.Guid")] Guid Guid { get; set; }
        [FieldKey("Sample.Direction")] SortDirection Direction { get; set; }
        [FieldKey("Sample.Words")] List<string> Words { get; set; }
        [FieldKey("Sample.Child")] ObjectReference Child { get; set; }
    }

    [Serializable]
    public class Sample : BaseReference, ISample
    {
        public Sample() { }
        public Sample(string name) : base(name) { }
        public Sample(Sample other) : base(other) { }
        /// <summary>
        /// The BinaryFormatter round trip rebuilds the object through this signature; everything is
        /// handed to the base.
        /// </summary>
        protected Sample(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Getters cast the stored object back, so a value stored under another type fails here
        /// with an InvalidCastException.
        /// </summary>
        public string Text { get { return (string)Properties["Sample.Text"]; } set { Properties["Sample.Text"] = value; } }
        public int Number { get { return (int)Properties["Sample.Number"]; } set { Properties["Sample.Number"] = value; } }
        public decimal Amount { get { return (decimal)Properties["Sample.Amount"]; } set { Properties["Sample.Amount"] = value; } }
        public DateTime When { get { return (DateTime)Properties["Sample.When"]; } set { Properties["Sample.When"] = value; } }
        public Guid Guid { get { return (Guid)Properties["Sample.Guid"]; } set { Properties["Sample.Guid"] = value; } }
        public SortDirection Direction { get { return (SortDirection)Properties["Sample.Direction"]; } set { Properties["Sample.Direction"] = value; } }
        public List<string> Words { get { return (List<string>)Properties["Sample.Words"]; } set { Properties["Sample.Words"] = value; } }
        public ObjectReference Child { get { return (ObjectReference)Properties["Sample.Child"]; } set { Properties["Sample.Child"] = value; } }
    }

    /// <summary>
    /// Writes an object with the BinaryFormatter and reads it back as a new instance.
    /// </summary>
    internal static class TestBinary
    {
        public static T RoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, value);
            // Rewinding is required because Serialize leaves the position at the end and
            // Deserialize reads from the current position.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }
    }

    public class ObjectModelTests
    {
        static Sample MakeSample()
        {
            // The spaces around the name, the "<" in Text, the empty string in Words and the
            // millisecond UTC time each test a case a round trip could lose.
            return new Sample(" sample ")
            {
                Text = "a < b", Number = 42, Amount = 1.25m, When = new DateTime(2026, 12, 14, 10, 5, 7, 123, DateTimeKind.Utc),
                Guid = Guid.NewGuid(), Direction = SortDirection.Desc, Words = new List<string> { "x", "" },
                Child = new ObjectReference(Guid.NewGuid(), "child")
            };
        }

        static void AssertSameValues(Sample expected, Sample actual)
        {
            Assert.Equal(expected.Id, actual.Id);
            // A literal is used rather than expected.Name: MakeSample passes " sample ", so every
            // path is expected to give the trimmed name.
            Assert.Equal("sample", actual.Name);
            Assert.Equal(expected.Text, actual.Text);
            Assert.Equal(expected.Number, actual.Number);
            Assert.Equal(expected.Amount, actual.Amount);
            Assert.Equal(expected.When, actual.When);
            // DateTime equality compares ticks only, so the kind needs its own assertion.
            Assert.Equal(DateTimeKind.Utc, actual.When.Kind);
            Assert.Equal(expected.Guid, actual.Guid);
            Assert.Equal(expected.Direction, actual.Direction);
            Assert.Equal(expected.Words, actual.Words);
            Assert.Equal(expected.Child, actual.Child);
            // Asserted separately so the test does not rest on what ObjectReference equality
            // compares.
            Assert.Equal("child", actual.Child.Name);
        }

        [Fact]
        public void XmlRoundTripKeepsIdNameAndPropertyValues()
        {
            Sample original = MakeSample();
            // Read fills the fresh Sample passed in from the XML that Write produced under the
            // root name "Sample".
            Sample read = TestXml.Read(TestXml.Write("Sample", original), new Sample());
            AssertSameValues(original, read);
        }

        [Fact]
        public void BinaryRoundTripKeepsProperties()
        {
            Sample original = MakeSample();
            AssertSameValues(original, TestBinary.RoundTrip(original));
        }

        [Fact]
        public void CopyKeepsIdNameAndPropertyValues()
        {
            Sample original = MakeSample();
            AssertSameValues(original, new Sample(original));
        }

        [Fact]
        public void ItemKeysCompareByValue()
        {
            Guid guid = Guid.NewGuid();
            // A Guid key and a key built from that Guid's string must be equal and hash alike, or
            // they would fall into different dictionary buckets.
            Assert.Equal(new ItemKey(guid), new ItemKey(guid.ToString()));
            Assert.Equal(new ItemKey(guid).GetHashCode(), new ItemKey(guid.ToString()).GetHashCode());
            Assert.True(new ItemKey("Player.FirstName") == new ItemKey("Player.FirstName"));
            Assert.True(new ItemKey("Player.FirstName") != new ItemKey("Player.LastName"));
            Assert.NotEqual(new ItemKey(guid), new ItemKey(Guid.NewGuid()));
            // The explicit conversion gives back the Guid even when the key was built from its
            // string.
            Assert.Equal(guid, (Guid)new ItemKey(guid.ToString()));
        }
    }
}
