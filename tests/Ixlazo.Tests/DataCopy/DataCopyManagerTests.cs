/*
 * Checks DataCopyManager, which copies values between object graphs and DataSets by matching
 * property names. A MappingInfo can redirect, restrict or skip paths, written as "Prop.Child",
 * "List[]" for every element, or "List[n]" for one index. Most tests copy the graph from
 * NewCustomer into CustomerView, whose nested types differ but whose property names match. Others
 * cover typed and untyped DataSets, type conversion, the error list of a copy context, and the
 * Specified flags of WCF data contracts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.IO;
using System.Linq;
using Ixlazo.DataCopy;
using Xunit;

namespace Ixlazo.Tests.DataCopy
{
    /// <summary>
    /// DataCopyManager with the Framework container, which loads DataCopyExtension from
    /// IxlazoFramework.config beside the Ixlazo assembly (the shared one in Config/Shared).
    /// </summary>
    public class DataCopyManagerTests
    {
        /// <summary>
        /// Returns a new graph on every call because some tests change the source before copying.
        /// </summary>
        private static Customer NewCustomer()
        {
            return new Customer
            {
                Name = "Sato",
                Address = new Address { City = "Tokyo" },
                Orders = new List<Order> { new Order { Id = 1, Name = "Tea" }, new Order { Id = 2, Name = "Rice" } },
                Scores = new List<int?> { 3, null, 5 },
                Tags = new[] { "a", "b" },
            };
        }

        [Fact]
        public void CopiesObjectGraphByPropertyName()
        {
            // An existing array of another size is replaced.
            var view = new CustomerView { Orders = new List<OrderView> { new OrderView { Name = "old" } }, Tags = new[] { "x", "y", "z" } };

            DataCopyManager.Copy(NewCustomer(), view);

            Assert.Equal("Sato", view.Name);
            Assert.Equal("Tokyo", view.Address.City);
            Assert.Equal(new[] { "Tea", "Rice" }, view.Orders.Select(o => o.Name));
            // The null element in the List<int?> is copied as null, not dropped.
            Assert.Equal(new int?[] { 3, null, 5 }, view.Scores);
            Assert.Equal(new[] { "a", "b" }, view.Tags);
        }

        [Fact]
        public void CreateCopyBuildsNewInstanceOfGivenType()
        {
            var source = NewCustomer();

            var copy = DataCopyManager.CreateCopy<CustomerView>(source);

            Assert.Equal("Tokyo", copy.Address.City);
            Assert.Equal(2, copy.Orders[1].Id);
            Assert.Equal(new[] { "a", "b" }, copy.Tags);
            // The array is a new instance, not the source reference.
            Assert.NotSame(source.Tags, copy.Tags);
        }

        [Fact]
        public void CopiesByMappingIncludingListElementPaths()
        {
            var mapping = new MappingInfo();
            mapping.AddMapping("Address.City", "CityName");
            // "[]" maps each Orders element to the Lines element at the same index, creating Lines
            // and its Line objects. "[1]" picks only the second order.
            mapping.AddMapping("Orders[].Name", "Lines[].Title");
            mapping.AddMapping("Orders[1].Name", "Name");

            var view = DataCopyManager.CreateCopy<CustomerView>(NewCustomer(), mapping);

            Assert.Equal("Tokyo", view.CityName);
            // Name is "Rice", from Orders[1], not "Sato" from Customer.Name: the explicit mapping
            // wins over matching by name.
            Assert.Equal("Rice", view.Name);
            Assert.Equal(new[] { "Tea", "Rice" }, view.Lines.Select(l => l.Title));
        }

        [Fact]
        public void TargetAndIgnorePathsLimitTheCopy()
        {
            // The second MappingInfo argument lists the only paths to copy, so Name and Address
            // stay null and each order gets only its Name, leaving Id at 0.
            var targeted = DataCopyManager.CreateCopy<CustomerView>(NewCustomer(),
                new MappingInfo(null, new[] { "Orders[].Name" }, null, null, null));
            var ignoring = DataCopyManager.CreateCopy<CustomerView>(NewCustomer(),
                new MappingInfo(null, null, null, null, new[] { "Address", "Orders[].Id", "Orders[0].Name" }));

            Assert.Null(targeted.Name);
            Assert.Null(targeted.Address);
            Assert.Equal(new[] { "Tea", "Rice" }, targeted.Orders.Select(o => o.Name));
            Assert.Equal(0, targeted.Orders[1].Id);

            Assert.Equal("Sato", ignoring.Name);
            Assert.Null(ignoring.Address);
            Assert.Equal(new[] { null, "Rice" }, ignoring.Orders.Select(o => o.Name));
            Assert.Equal(0, ignoring.Orders[1].Id);
        }

        [Fact]
        public void MappingWithUnmatchedListElementCountIsRejected()
        {
            var mapping = new MappingInfo();
            // A path over all list elements cannot feed a single string property, so the copy
            // rejects the mapping with ArgumentException.
            mapping.AddMapping("Orders[].Name", "CityName");

            Assert.Throws<ArgumentException>(() => DataCopyManager.Copy(NewCustomer(), new CustomerView(), mapping));
        }

        [Fact]
        public void MappingThroughNullValueCopiesNull()
        {
            var source = NewCustomer();
            source.Address = null;
            source.Orders = null;
            var mapping = new MappingInfo();
            mapping.AddMapping("Address.City", "CityName");
            mapping.AddMapping("Orders[].Name", "Lines[].Title");
            // The stale values show that a null along the source path writes null instead of
            // leaving the old destination value; Lines becomes null, not an empty list.
            var view = new CustomerView { CityName = "stale", Lines = new List<Line> { new Line() } };

            DataCopyManager.Copy(source, view, mapping);

            Assert.Null(view.CityName);
            Assert.Null(view.Lines);
        }

        [Fact]
        public void DesignTimeMappingSurvivesDesignerSerialization()
        {
            // Converts the DesignTimeMappingInfo into an InstanceDescriptor, as designer
            // serialization does, then invokes it. The rebuilt object must still map Address.City
            // to CityName.
            var designed = new DesignTimeMappingInfo(
                new object[] { new MappingItem("Address.City", "CityName") }, null, null, null, null);
            var descriptor = (InstanceDescriptor)TypeDescriptor.GetConverter(designed)
                .ConvertTo(designed, typeof(InstanceDescriptor));

            var view = new CustomerView();
            DataCopyManager.Copy(NewCustomer(), view, (IMappingInfo)descriptor.Invoke());

            Assert.Equal("Tokyo", view.CityName);
        }

        [Fact]
        public void CopiesObjectsToTypedDataSetByPrimaryKeyAndBack()
        {
            // Trace: rows 1 and 3 exist, and the source holds keys 2 and 1 plus a null. Row 1
            // changes from "old" to "Tea", row 2 is added, and row 3 has no source object and is
            // removed, leaving 2 rows.
            var dataSet = new OrderDataSet();
            dataSet.Orders.Rows.Add(1, "old");
            dataSet.Orders.Rows.Add(3, "gone");
            // A null element has no key and is skipped.
            var book = new OrderBook { Orders = new List<Order> { new Order { Id = 2, Name = "Rice" }, null, new Order { Id = 1, Name = "Tea" } } };

            DataCopyManager.Copy(book, dataSet);

            Assert.Equal(2, dataSet.Orders.Rows.Count);
            Assert.Equal("Tea", dataSet.Orders.Rows.Find(1)["Name"]);
            Assert.Equal("Rice", dataSet.Orders.Rows.Find(2)["Name"]);

            var back = DataCopyManager.CreateCopy<OrderBook>(dataSet);

            // The copy back comes out ordered 1, 2, unlike the source list's 2, 1.
            Assert.Equal(new[] { "1:Tea", "2:Rice" }, back.Orders.Select(o => o.Id + ":" + o.Name));
        }

        [Fact]
        public void CopiesToUntypedTableWithoutPrimaryKeyByRowIndex()
        {
            // The table has no primary key, so rows are matched by position. Row 0 (9, "old") is
            // overwritten by the first source element, and a second row is added for the other.
            var dataSet = new DataSet();
            var table = dataSet.Tables.Add("Orders");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(9, "old");
            var book = new OrderBook { Orders = new List<Order> { new Order { Id = 2, Name = "Rice" }, new Order { Id = 1, Name = "Tea" } } };

            DataCopyManager.Copy(book, dataSet);

            Assert.Equal(new[] { "2:Rice", "1:Tea" }, table.Rows.Cast<DataRow>().Select(r => r["Id"] + ":" + r["Name"]));
        }

        [Fact]
        public void DuplicatedPrimaryKeyInSourceIsRejected()
        {
            // Two elements with Id 1 cannot both map to rows keyed by Id, so the copy throws
            // InvalidOperationException.
            var book = new OrderBook { Orders = new List<Order> { new Order { Id = 1 }, new Order { Id = 1 } } };

            Assert.Throws<InvalidOperationException>(() => DataCopyManager.Copy(book, new OrderDataSet()));
        }

        [Fact]
        public void ConvertsBetweenDifferingPropertyTypes()
        {
            // The string "12" converts to the int 12, and the int 3 converts to the string "3".
            var copy = DataCopyManager.CreateCopy<Destination>(new Source { Count = "12", Level = 3 });

            Assert.Equal(12, copy.Count);
            Assert.Equal("3", copy.Level);
        }

        [Fact]
        public void RecordsErrorsWhereValueCannotBeCopied()
        {
            // Builds a copy context by hand: a root entry is registered on each side, then Copy
            // runs. Values that cannot be copied are recorded in Errors instead of throwing.
            var context = DataCopyManager.CreateCopyContext();
            context.Source.EntryManager.RegisterRootEntry(typeof(Source),
                new Source { Address = "Tokyo", Fixed = new Address() });
            var destination = new Destination { Address = new AddressView { City = "Osaka" } };
            context.Destination.EntryManager.RegisterRootEntry(typeof(Destination), destination);

            context.Copy();

            var errors = ((DataCopyContext)context).Errors;
            // Address is a string on the source but an AddressView on the destination, giving
            // MissMappingDataType. Fixed has no setter on Destination, giving CanNotWrite. OrderBy
            // keeps the check independent of the order in which errors are recorded.
            Assert.Equal(new[] { "Address:MissMappingDataType", "Fixed:CanNotWrite" },
                errors.Select(e => e.Destination.PropertyPath + ":" + e.ErrorName).OrderBy(s => s));
            // The failed Address copy leaves the destination's existing AddressView untouched.
            Assert.Equal("Osaka", destination.Address.City);
        }

        [Fact]
        public void NullSetsSpecifiedFlagOfWcfDataContract()
        {
            // An empty Source has a null Total, so TotalSpecified stays false. A value of 7 sets
            // both Total and the flag. Level goes from int to int? and keeps that type, but its
            // flag is set too.
            var unset = DataCopyManager.CreateCopy<ContractData>(new Source());
            var set = DataCopyManager.CreateCopy<ContractData>(new Source { Total = 7, Level = 3 });

            Assert.False(unset.TotalSpecified);
            Assert.True(set.TotalSpecified);
            Assert.Equal(7, set.Total);
            // A member that is already nullable keeps its type.
            Assert.True(set.LevelSpecified);
            Assert.Equal(3, set.Level);
        }
    }
}
