/*
 * Exercises the objects that are saved and restored: hotkeys, log templates, heading groups, users
 * with their groups and denied fields, attachments and player card settings, plus the
 * group-context veto and the password check. Most tests build an object, write it to XML or a
 * BinaryFormatter stream, read it into a blank instance and compare. Some state is static and
 * shared across tests: the field metabase, UserContext.Instance and the sport context. For that
 * reason event handlers are removed after use, and the player card test sits in a collection with
 * the other tests that set the sport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using EldaVo.Logging;
using EldaVo.ObjectModel;
using EldaVo.Objects;
using EldaVo.Objects.src.User;
using EldaVo.Utils.Events;
using Xunit;

namespace EldaVo.Tests
{
    public class ObjectsTests
    {
        [Fact]
        public void HotKeySavesReadsComparesAndShowsItself()
        {
            // Saved as "modifier|key" with the Keys values: Control 131072, Shift 65536, F5 116.
            var hotKey = new HotKey("131072|116");
            Assert.Equal("CTRL - F5", hotKey.ToString());
            Assert.Equal("131072|116", hotKey.SaveString);

            // Reading its own SaveString must give an equal key with the same hash, so a saved
            // hotkey still matches after reload.
            var read = new HotKey(hotKey.SaveString);
            Assert.True(read == hotKey);
            Assert.Equal(hotKey.GetHashCode(), read.GetHashCode());
            Assert.NotEqual(hotKey, new HotKey("65536|116"));
            Assert.Equal("_", new HotKey("65536|189").ToString());
            // A single number is taken as the key, with modifier 0.
            Assert.Equal("0|65", new HotKey("65").SaveString);

            // Three parts, or a part that is not a number, both give HotKey.Empty, whose text is
            // empty.
            Assert.Equal(HotKey.Empty, new HotKey("1|2|3"));
            Assert.Equal(HotKey.Empty, new HotKey("ctrl"));
            Assert.Equal("", new HotKey("ctrl").ToString());
        }

        [Fact]
        public void LogTemplateEventsAndIntervalsAreWrittenAndReadBack()
        {
            var shot = new ClipType(Guid.NewGuid(), "Shot");
            var goal = new ClipType(Guid.NewGuid(), "Goal");
            var shifts = new ClipTypeGroup(Guid.NewGuid(), "Shifts");
            var pairs = new ClipTypeGroup(Guid.NewGuid(), "D's <pairs>");
            // ReadInfoFromXml resolves event and interval names against this store; groups are
            // keyed by their name.
            var store = new ClipTypeStore();
            store.ClipTypes.Add(shot);
            store.ClipTypes.Add(goal);
            store.ClipTypeGroups.Add(shifts.Name, shifts);
            store.ClipTypeGroups.Add(pairs.Name, pairs);
            // Registered in the shared static metabase so the log field's key is known there;
            // nothing here removes it afterwards.
            StandardFieldMetabase.FieldMetabase.Add(new FieldObject("Play.Shooter", "Shooter", typeof(string), "Shooter", "Play"));

            var template = new SimpleLogTemplate { IsHockeyTemplate = true, TagHotkey = new HotKey("131072|84") };
            template.SetName("Hockey");
            template.LogFields.Add(new LogFieldDefinition("Play.Shooter", new HotKey("131072|83")) { LogFieldValueType = LogFieldValueType.TeamSpecific });
            template.LoggingEvents.Add(shot);
            // This entry has Guid.Empty and is not in the store, yet the assertion below expects
            // it back by name in this position.
            template.LoggingEvents.Add(new ClipType(Guid.Empty, "-- Line Break --"));
            template.LoggingEvents.Add(shifts);
            // The apostrophe and angle brackets in this group's name test XML escaping.
            template.LoggingEvents.Add(pairs);
            template.LoggingIntervals.Add(goal);

            string xml = TestXml.Write("SimpleLogTemplate", template);
            var read = new SimpleLogTemplate();
            // Events come back as the very instances held in the store, as Assert.Same checks, not
            // as new copies.
            read.ReadInfoFromXml(xml, store);

            Assert.Equal(new[] { "Shot", "-- Line Break --", "Shifts", "D's <pairs>" }, read.LoggingEvents.Select(e => e.Name));
            Assert.Same(shot, read.LoggingEvents[0]);
            Assert.Same(shifts, read.LoggingEvents[2]);
            Assert.Same(goal, read.LoggingIntervals.Single());

            // A plain XML read restores the name and the log fields; the field's hotkey shows as
            // CTRL - S.
            read = TestXml.Read(xml, new SimpleLogTemplate());
            Assert.Equal("Hockey", read.Name);
            Assert.Equal(new[] { "Play.Shooter CTRL - S TeamSpecific" }, read.LogFields.Select(f => f.FieldKey + " " + f.HotKey + " " + f.LogFieldValueType));

            // The copy constructor must carry log fields, events, tag hotkey and the hockey flag.
            var copy = new SimpleLogTemplate(template);
            Assert.Equal(template.LogFields, copy.LogFields);
            Assert.Equal(template.LoggingEvents, copy.LoggingEvents);
            Assert.Equal(template.TagHotkey, copy.TagHotkey);
            Assert.True(copy.IsHockeyTemplate);

            Assert.True(TestBinary.RoundTrip(template).LogFields.Single().IsOffensiveField);
        }

        [Fact]
        public void HeadingGroupsKeepTheirColumnsThroughXmlAndCopies()
        {
            var down = new FieldReference("Play.Down", "Down", typeof(int), "Down");
            var formation = new FieldReference("Play.Formation", "Formation", typeof(string), "Formation");
            // The second item has width -1 and formatter key "upper", and both must survive the
            // XML trip.
            var group = new HeadingGroupObject("Scouting", new[] { new HeadingItem(down, 40), new HeadingItem(formation, -1, "upper") });

            // SerializeReference is passed as the writer. The target starts with an empty id and
            // no name, so the values read are plainly visible.
            HeadingGroupReference read = TestXml.Read(TestXml.Write(group.SerializeReference), new HeadingGroupReference(Guid.Empty, null));
            Assert.Equal(group.Id, read.Id);
            Assert.Equal("Scouting", read.Name);
            // Each item's text is its field key with the width in parentheses, and the order of
            // items is kept.
            Assert.Equal(new[] { "Play.Down (40)", "Play.Formation (-1)" }, read.HeadingItems.Select(h => h.ToString()));
            // Indexing by ItemKey finds an item, and its field keeps the int base type.
            Assert.Equal(typeof(int), read[new ItemKey("Play.Down")].Field.BaseType);
            Assert.Equal("upper", read[new ItemKey("Play.Formation")].FormatterKey);

            // This copy gets a new id and a "Copy of " prefix but keeps equal heading items.
            var playTools = new PlayToolsHeadingGroupObject(group);
            Assert.Equal("Copy of Scouting", playTools.Name);
            Assert.NotEqual(group.Id, playTools.Id);
            Assert.Equal(group.HeadingItems, playTools.HeadingItems);

            var serializer = new XmlSerializer(typeof(HeadingItemLite));
            var text = new StringWriter();
            serializer.Serialize(text, new HeadingItemLite(formation, 120));
            var lite = (HeadingItemLite)serializer.Deserialize(new StringReader(text.ToString()));
            // HeadingItemLite compares equal to an ItemKey holding its field's key, so after the
            // trip it still names Play.Formation.
            Assert.True(lite == new ItemKey("Play.Formation"));
            Assert.Equal(120, lite.DisplayWidth);
        }

        [Fact]
        public void FieldsAreDeniedByRoleBelowHubSupport()
        {
            var coach = new UserReference("coach1", "Ann", "Smith", Role.User);
            coach.DeniedFields = new UserDeniedFields(new HashSet<string> { "Player.Rating" });
            // FieldMetaKeys is worked out from the role when it is read: changing Role alone
            // changes the result without touching the set.
            Assert.Equal(new[] { "Player.Rating" }, coach.DeniedFields.FieldMetaKeys);

            coach.Role = Role.Administrator;
            Assert.Equal(new[] { "Player.Rating" }, coach.DeniedFields.FieldMetaKeys);

            coach.Role = Role.HubSupport;
            // At HubSupport the list is empty, while User and Administrator keep the denied field.
            Assert.Empty(coach.DeniedFields.FieldMetaKeys);
        }

        [Fact]
        public void UsersAndGroupsAreWrittenAndReadBackWithEachOther()
        {
            var coach = new UserReference("coach1", "Ann", "Smith", Role.User);
            var offense = new Group(Guid.NewGuid(), "Offense");
            // Setting a heading group for the offense group changes the settings XML that is
            // compared after the read.
            coach.DefaultHeadingsGroupsSettings.SetHeadingGroupForUserGroup(offense.Id, Guid.NewGuid());

            var user = new UserWithGroups(coach, new IGroupReference[] { offense, new Group(Guid.NewGuid(), "Defense") });
            IUserWithGroups read = TestXml.Read(TestXml.Write("UserWithGroups", user), new UserWithGroups());
            // Groups come back in the order they were given.
            Assert.Equal(new[] { "Offense", "Defense" }, read.Groups.Select(g => g.Name));
            Assert.Equal(coach.DefaultHeadingsGroupsSettingsXML, read.InternalUser.DefaultHeadingsGroupsSettingsXML);
            Assert.Equal(coach.DefaultOverlayTemplatesSettingsXML, read.InternalUser.DefaultOverlayTemplatesSettingsXML);

            var serializer = new XmlSerializer(typeof(List<GroupWithUsers>));
            var text = new StringWriter();
            serializer.Serialize(text, new List<GroupWithUsers> { new GroupWithUsers("Offense", new[] { coach }), new GroupWithUsers("Defense") });
            var groups = (List<GroupWithUsers>)serializer.Deserialize(new StringReader(text.ToString()));
            // A group made with no users reads back with an empty user list, shown as "Defense: ".
            Assert.Equal(new[] { "Offense: coach1", "Defense: " }, groups.Select(g => g.InternalGroup.Name + ": " + string.Join(",", g.Users.Select(u => u.UserId))));
        }

        [Fact]
        public void GroupSwitchIsVetoedByAListener()
        {
            // This is a single shared instance, so the handlers added below are removed in
            // finally; otherwise they would keep vetoing in later tests.
            UserContext context = UserContext.Instance;
            var offense = new Group(Guid.NewGuid(), "Offense");
            var defense = new Group(Guid.NewGuid(), "Defense");
            var changed = new List<IGroupReference>();
            // Vetoes only a switch to defense; the null check lets clearing the context through
            // without reading Id on null.
            EventHandler<VetoableEventArgs<IGroupReference>> veto = (sender, e) => e.Vetoed = e.Value != null && e.Value.Id == defense.Id;
            EventHandler<PropertyChangedEventArgs<IGroupReference>> record = (sender, e) => changed.Add(e.Value);
            context.GroupContextChanging += veto;
            context.GroupContextChanged += record;
            try
            {
                context.CurrentGroupContext = offense;
                context.CurrentGroupContext = defense;
                // The vetoed switch leaves offense in place and raises no changed event, so only
                // offense is recorded.
                Assert.Same(offense, context.CurrentGroupContext);
                Assert.Equal(new[] { offense }, changed);
                context.CurrentGroupContext = null;
                Assert.Null(context.CurrentGroupContext);
            }
            finally
            {
                context.GroupContextChanging -= veto;
                context.GroupContextChanged -= record;
            }
        }

        [Fact]
        public void EncryptedPasswordValidatesOnlyTheSamePassword()
        {
            string stored = Password.EncryptPassword("Tr1ple-Option");
            Assert.NotEqual("Tr1ple-Option", stored);

            // With the last flag true the check is case sensitive and one changed letter case
            // fails. With it false, the same text passes but a different password still fails.
            Assert.True(Password.Validate("Tr1ple-Option", stored, true, true));
            Assert.False(Password.Validate("Tr1ple-option", stored, true, true));
            Assert.True(Password.Validate("Tr1ple-option", stored, true, false));
            Assert.False(Password.Validate("Wishbone", stored, true, false));
        }

        [Fact]
        public void AttachmentIsWrittenAndReadBackFromXml()
        {
            // Store location, asset id, parent id and size go beyond the constructor arguments, so
            // they must be written and read as well.
            var logo = new Attachment(Guid.NewGuid(), "Hawks logo", AttachmentType.TeamLogo, AttachmentMimeType.PNG, AttachmentObjectType.Team)
            {
                StoreLocation = AttachmentStoreLocation.AssetManagementSystem, AttachmentAssetId = Guid.NewGuid(), ParentObjectId = Guid.NewGuid(), Size = 2048
            };

            // The target starts with a different type, MIME type and object type, so each
            // assertion below shows the value came from the XML.
            var read = TestXml.Read(TestXml.Write("Attachment", logo),
                new Attachment(Guid.Empty, "read", AttachmentType.Other, AttachmentMimeType.GIF, AttachmentObjectType.Other));

            Assert.Equal(logo.Id, read.Id);
            Assert.Equal("Hawks logo", read.Name);
            Assert.Equal(AttachmentType.TeamLogo, read.Type);
            Assert.Equal(AttachmentMimeType.PNG, read.MimeType);
            Assert.Equal(AttachmentObjectType.Team, read.ObjectType);
            Assert.Equal(AttachmentStoreLocation.AssetManagementSystem, read.StoreLocation);
            Assert.Equal(logo.AttachmentAssetId, read.AttachmentAssetId);
            Assert.Equal(logo.ParentObjectId, read.ParentObjectId);
            Assert.Equal(2048, read.Size);
        }
    }

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which keeps the static
    /// SportContextInstance.Sport stable while this test runs.
    /// </summary>
    [Collection("SportContextInstance")]
    public class PlayerCardSettingsTests
    {
        [Fact]
        public void PlayerCardSettingsWithSomeSlotsSetAreCopiedAndReloaded()
        {
            // The card catalogue is built once, from the sport set when it is first used.
            if (SportContextInstance.Sport == null) SportContextInstance.Sport = new FootballSportContext();
            var settings = new SelectedPlayerCardSettings();
            settings.SetItem(PlayerCardFieldIndexType.MainDisplay2, "Player.Height");

            // The copy constructor and a BinaryFormatter round trip must give the same result.
            foreach (var copy in new[] { new SelectedPlayerCardSettings(settings), TestBinary.RoundTrip(settings) })
            {
                // Only the slot that was set counts toward the number of selected items.
                Assert.Equal(1, copy.NumberOfSelectedItems);
                Assert.Equal("Player.Height", copy.GetItem(PlayerCardFieldIndexType.MainDisplay2).FieldKeyAttribute.FieldKey);
            }
        }
    }
}
