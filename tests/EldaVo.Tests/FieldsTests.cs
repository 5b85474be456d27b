/*
 * Checks the field model: FieldMetabase adding, looking up, filtering, updating and raising change
 * events; PlayerObject values read by field key; and editor and legacy-converter attribute info
 * surviving an XmlSerializer round trip of a metabase and still converting values afterwards. The
 * last test also shows that these info objects compare by value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using EldaVo.Objects;
using EldaVo.Utils;
using EldaVo.Utils.Exceptions;
using Xunit;

namespace EldaVo.Tests
{
    public class FieldsTests
    {
        /// <summary>
        /// Keeps only fields whose BaseType is string, so Find below returns the formation field
        /// and not the integer down field.
        /// </summary>
        sealed class TextFields : IFilterCriteria<IField>
        {
            public bool IncludeItem(IField item) { return item.BaseType == typeof(string); }
        }

        [Fact]
        public void FieldMetabaseAddsFindsRejectsDuplicatesAndReportsChanges()
        {
            var metabase = new FieldMetabase();
            var changes = new List<string>();
            metabase.ItemChange += (sender, e) => changes.Add(e.EventType + " " + e.Key);
            var down = new FieldObject("Play.Down", "Down", typeof(int), "Down", "Play");
            var formation = new FieldObject("Play.Formation", "Formation", typeof(string), "Formation", "Play");

            metabase.Add(down);
            metabase.Add(formation);
            // A second field with the same key but another name is refused; the expected event
            // list shows that the refused add raised no event.
            Assert.Throws<DuplicateItemException>(() => metabase.Add(new FieldObject("Play.Down", "Dn", typeof(int), "", "Play")));
            Assert.Same(down, metabase["Play.Down"]);
            // An unknown key reads as null rather than throwing.
            Assert.Null(metabase["Play.Distance"]);
            Assert.Equal(new IField[] { formation }, metabase.Find(new TextFields()));

            var renamed = new FieldObject("Play.Down", "Down #", typeof(int), "Down", "Play");
            // Update with an existing key swaps in the new object, and the events report it as a
            // Remove followed by a Replace for that key.
            metabase.Update(renamed);
            Assert.Same(renamed, metabase["Play.Down"]);
            // SkipExisting still adds a key that is not yet present, and this is reported as an
            // ordinary Add.
            metabase.Add(new FieldObject("Play.Distance", "Distance", typeof(int), "Distance", "Play"), AddType.SkipExisting);
            Assert.Equal(new[] { "Add Play.Down", "Add Play.Formation", "Remove Play.Down", "Replace Play.Down", "Add Play.Distance" }, changes);
        }

        [Fact]
        public void PropertyBagValuesAreReadByTheirFieldKeys()
        {
            var player = new PlayerObject("Ann Smith") { FirstName = "Ann", LastName = "Smith", Jersey = "12" };
            // The height lives only in the property bag, while the jersey and names are set as
            // properties yet are also read by their field keys.
            player.SetValue("Player.Height", 70.5f);

            Assert.Equal(70.5f, player.GetFieldValue("Player.Height"));
            Assert.Equal(typeof(float), player.GetFieldType("Player.Height"));
            Assert.Equal("12", player.GetFieldValue("Player.Jersey"));
            Assert.Equal("Ann", player.GetFieldValue("Person.FirstName"));
            Assert.Equal("Ann Smith", player.GetFieldValue("Player.DisplayName"));
            // An unknown key gives the supplied default for its value and null for its type.
            Assert.Equal("none", player.GetFieldValue("Player.ShoeSize", "none"));
            Assert.Null(player.GetFieldType("Player.ShoeSize"));
        }

        [Fact]
        public void EditorAndLegacyConverterInfoTravelWithTheFieldAndConvertValues()
        {
            var editorInfo = new PropertyGridEditorInfo
            {
                Category = "Game", DisplayName = "Game type", Description = "Kind of game", TypeConverter = typeof(GameTypeTypeConverter)
            };
            var legacyInfo = new LegacyConverterFieldAttribute.LegacyFieldConverterInfo("Game.OldType", typeof(GenericLegacyTypeConverter));
            var field = new FieldObject("Game.Type", "Game Type", typeof(GameType), "Kind of game", "Game", new IFieldAttribute[]
            {
                new PropertyGridEditorFieldAttribute(editorInfo), new LegacyConverterFieldAttribute(legacyInfo)
            });

            var metabase = new FieldMetabase();
            metabase.Add(field);
            // The metabase is written to XML text and read back, so the field read below is a new
            // object built from the serialized form.
            var serializer = new XmlSerializer(typeof(FieldMetabase));
            var text = new StringWriter();
            serializer.Serialize(text, metabase);
            var read = (FieldObject)((FieldMetabase)serializer.Deserialize(new StringReader(text.ToString())))["Game.Type"];

            PropertyGridEditorInfo readEditorInfo = ((PropertyGridEditorFieldAttribute)read.GetAttribute(typeof(PropertyGridEditorFieldAttribute))).Value;
            // Equal compares by value here, because the read info is a different instance.
            Assert.Equal(editorInfo, readEditorInfo);
            // The converter type survives the round trip and converts both ways between
            // GameType.AllStar and "All Star"; its standard values are the display texts.
            var converter = (TypeConverter)Activator.CreateInstance(readEditorInfo.TypeConverter);
            Assert.Equal("All Star", converter.ConvertTo(GameType.AllStar, typeof(string)));
            Assert.Equal(GameType.AllStar, converter.ConvertFrom("All Star"));
            Assert.Contains("Regular Season", converter.GetStandardValues().Cast<string>());
            TypeConverter categoryConverter = TypeDescriptor.GetProperties(readEditorInfo)["Category"].Converter;
            // The Category converter turns escapes into characters: in @"C:\data\\x\r\n" the
            // doubled backslash becomes one and \r\n becomes a real carriage return and line feed,
            // while \d is left alone, giving "C:\data\x" followed by CRLF.
            Assert.Equal(@"C:\data\x" + "\r\n", categoryConverter.ConvertFrom(@"C:\data\\x\r\n"));

            var readLegacyInfo = ((LegacyConverterFieldAttribute)read.GetAttribute(typeof(LegacyConverterFieldAttribute))).Value;
            Assert.Equal(legacyInfo, readLegacyInfo);
            // The legacy converter is kept as a type name and loaded with Type.GetType; it turns
            // "3" into the int 3 and 3.5m into the text "3.5".
            var legacyConverter = (ILegacyTypeConverter)Activator.CreateInstance(Type.GetType(readLegacyInfo.TypeConverter));
            Assert.Equal(3, legacyConverter.ConvertTo("3", typeof(int)));
            Assert.Equal("3.5", legacyConverter.ConvertTo(3.5m, typeof(string)));

            // The info refuses a converter type that is not a legacy converter, such as this
            // TypeConverter, with ArgumentException.
            Assert.Throws<ArgumentException>(() => new LegacyConverterFieldAttribute.LegacyFieldConverterInfo("Game.OldType", typeof(GameTypeTypeConverter)));
            // The field was given no editor-type attribute of its own, yet it reports
            // DropDownList.
            Assert.Equal(EditorTypeFieldAttribute.EditorType.DropDownList, field.GetEditorType());

            // Value-equal infos, ranges and value lists are found by value in a set; a copied list is the copy's own.
            var values = new ConstrainedValueStrings { ValueList = new List<string> { "Regular Season", "All Star" } };
            var copy = new ConstrainedValueStrings(values);
            var set = new HashSet<object> { editorInfo, legacyInfo, values, new ConstrainedValueRange { MinValue = 1, MaxValue = 10 } };
            Assert.Contains(readEditorInfo, set);
            Assert.Contains(readLegacyInfo, set);
            Assert.Contains(new ConstrainedValueRange { MinValue = 1, MaxValue = 10 }, set);
            Assert.Contains(copy, set);
            Assert.Contains(new ConstrainedValueStrings { ValueList = new List<string> { "Regular Season", "All Star" } }, set);
            copy.ValueList.Add("Preseason");
            Assert.Equal(2, values.ValueList.Count);
        }
    }
}
