/*
 * Tests data types of the foundation library. It checks type lookup from a dynamic type mapping
 * file written into a temporary configuration folder, and the single-database rule of the object
 * identifier collections with its opt-out. It also checks the ordering of the world time zone
 * list. ObjectIdentifierCollection and FileControlObjectIdentifierCollection go through the same
 * database checks.
 */
using System;
using System.Collections;
using Enterprise.Tests.Part073;
using JalvoVan.Std.Foundation.Data;
using Xunit;

namespace Enterprise.Tests.Part103
{
    public class FoundationDataTests
    {
        [Fact]
        public void DynamicTypeMapperMapsKeysFromTheConfigurationSet()
        {
            using (ConfigurationFolder folder = new ConfigurationFolder())
            {
                // The file holds two mappings: one to a type that loads and one to a type name
                // that does not. GetMappedType returns the loaded type, and null both for the
                // unloadable type and for a key that is absent.
                folder.Write("Data/Default/jalvovan.std.dynamicTypeMappings.config.xml",
                    "<configuration xmlns=\"http://www.jalvovan.com/dev/ns/config/dynamicTypeMappings/1.0\"><dynamicTypeMappings>" +
                    "<dynamicTypeMapping><key>list</key><type>System.Collections.ArrayList</type></dynamicTypeMapping>" +
                    "<dynamicTypeMapping><key>ghost</key><type>No.Such.Type</type></dynamicTypeMapping>" +
                    "</dynamicTypeMappings></configuration>");
                Assert.Equal(typeof(ArrayList), DynamicTypeMapper.GetMappedType("list"));
                Assert.Null(DynamicTypeMapper.GetMappedType("ghost"));
                Assert.Null(DynamicTypeMapper.GetMappedType("other"));
            }
        }

        [Fact]
        public void CollectionRefusesASecondDatabaseUnlessAllowed()
        {
            ObjectIdentifier first = new ObjectIdentifier(10, 1, "DB1", "R1");
            ObjectIdentifier other = new ObjectIdentifier(10, 2, "DB2", "R1");
            ObjectIdentifierCollection objects = new ObjectIdentifierCollection();
            objects.Add(new ObjectIdentifier(10, 3, "", ""));
            objects.Add(first);
            Assert.Equal("DB1", objects.DatabaseIdentifier);
            Assert.Throws<ArgumentException>(() => objects.Add(other));
            // The database matches but the fourth field differs, and the item is refused anyway,
            // so the check covers that field as well.
            Assert.Throws<ArgumentException>(() => objects.Add(new ObjectIdentifier(10, 4, "DB1", "R2")));
            // Refused items are not added: the two counted are the item without identifiers and
            // first.
            Assert.Equal(2, objects.Count);
            // The counter rises while the identifier is in this collection and falls back to 0
            // once it is removed.
            Assert.Equal(1, first.CollectionCounter);

            objects.AllowMultipleDatabases = true;
            objects.Add(other);
            // The flag cannot be turned off while items of two databases are present; once other
            // is removed it can.
            Assert.Throws<InvalidOperationException>(() => objects.AllowMultipleDatabases = false);
            objects.Remove(other);
            objects.AllowMultipleDatabases = false;
            objects.Remove(first);
            Assert.Equal(0, first.CollectionCounter);

            FileControlObjectIdentifierCollection files = new FileControlObjectIdentifierCollection();
            files.Add(new FileControlObjectIdentifier(20, 1, "DB1", "R1"));
            Assert.Throws<ArgumentException>(() => files.Add(new FileControlObjectIdentifier(20, 2, "DB2", "R1")));
        }

        [Fact]
        public void ACopyOfAMultiDatabaseCollectionKeepsAllItsItems()
        {
            ObjectIdentifierCollection objects = new ObjectIdentifierCollection();
            objects.AllowMultipleDatabases = true;
            objects.Add(new ObjectIdentifier(10, 1, "DB1", "R1"));
            objects.Add(new ObjectIdentifier(10, 2, "DB2", "R2"));
            ObjectIdentifierCollection copy = new ObjectIdentifierCollection(objects);
            // The copy constructor takes over the flag as well as the items; without the flag, the
            // DB2 item would be refused as in the previous test.
            Assert.True(copy.AllowMultipleDatabases);
            Assert.Equal(2, copy.Count);

            FileControlObjectIdentifierCollection files = new FileControlObjectIdentifierCollection();
            files.AllowMultipleDatabases = true;
            files.Add(new FileControlObjectIdentifier(20, 1, "DB1", "R1"));
            files.Add(new FileControlObjectIdentifier(20, 2, "DB2", "R2"));
            Assert.Equal(2, new FileControlObjectIdentifierCollection(files).Count);
        }

        [Fact]
        public void AnEmptiedCollectionTakesItemsOfAnotherDatabase()
        {
            ObjectIdentifier first = new ObjectIdentifier(10, 1, "DB1", "R1");
            ObjectIdentifierCollection objects = new ObjectIdentifierCollection();
            objects.Add(first);
            Assert.Equal("DB1", objects.DatabaseIdentifier);
            // Clear releases each item's counter and the collection's database, so the next item
            // may come from any database.
            objects.Clear();
            Assert.Equal(0, first.CollectionCounter);
            objects.Add(new ObjectIdentifier(10, 2, "DB2", "R2"));
            Assert.Equal("DB2", objects.DatabaseIdentifier);

            FileControlObjectIdentifierCollection files = new FileControlObjectIdentifierCollection();
            files.Add(new FileControlObjectIdentifier(20, 1, "DB1", "R1"));
            Assert.Equal("DB1", files.DatabaseIdentifier);
            // Removing the last item by index frees the database the same way.
            files.RemoveAt(0);
            files.Add(new FileControlObjectIdentifier(20, 2, "DB2", "R2"));
            Assert.Equal("DB2", files.DatabaseIdentifier);
        }

        [Fact]
        public void WorldTimeZonesAreOrderedByOffset()
        {
            SortedList zones = JalvoVan.Std.Foundation.Data.TimeZone.GetAllWorldTimeZones();
            // Values are offsets in minutes: the first is -720, twelve hours west, and
            // Newfoundland's -210 is minus 3 h 30 min.
            Assert.Equal(-12 * 60, zones.GetByIndex(0));
            Assert.Equal(-210, zones["(GMT-03:30)Newfoundland"]);
            Assert.Equal(0, zones["(GMT)Casablanca, Monrovia"]);
            // A SortedList orders by key, here the display name, so the loop checks that the
            // offsets also rise in that order; a failure reports the offending key.
            int previous = int.MinValue;
            for (int i = 0; i < zones.Count; i++)
            {
                Assert.True((int)zones.GetByIndex(i) >= previous, (string)zones.GetKey(i));
                previous = (int)zones.GetByIndex(i);
            }
        }
    }
}
