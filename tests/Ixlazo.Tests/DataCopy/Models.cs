/*
 * Model types for the DataCopy tests. The pairs share property names but differ in type (Address
 * and AddressView, Order and OrderView), so a copy must match by name and build destination
 * instances. CustomerView adds CityName and Lines, which only mappings can reach. OrderDataSet is
 * a table keyed by Id. Source and Destination hold convertible, incompatible and read-only
 * members. ContractData carries WCF-style Specified flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace Ixlazo.Tests.DataCopy
{
    public class Address { public string City { get; set; } }
    public class AddressView { public string City { get; set; } }

    public class Order
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class OrderView
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Line { public string Title { get; set; } }

    public class Customer
    {
        public string Name { get; set; }
        public Address Address { get; set; }
        public List<Order> Orders { get; set; }
        public List<int?> Scores { get; set; }
        public string[] Tags { get; set; }
    }

    public class CustomerView
    {
        public string Name { get; set; }
        public AddressView Address { get; set; }
        public List<OrderView> Orders { get; set; }
        public List<int?> Scores { get; set; }
        public string[] Tags { get; set; }
        public string CityName { get; set; }
        public List<Line> Lines { get; set; }
    }

    public class OrderBook { public List<Order> Orders { get; set; } }

    /// <summary>A typed DataSet as the designer would generate it: table "Orders" keyed by Id.</summary>
    public class OrderDataSet : DataSet
    {
        public OrderDataSet()
        {
            var table = Tables.Add("Orders");
            var id = table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            // The primary key makes the copy match rows by Id and lets the tests call
            // Rows.Find(id); without it rows are matched by position.
            table.PrimaryKey = new[] { id };
        }

        public DataTable Orders { get { return Tables["Orders"]; } }
    }

    public class Source
    {
        /// <summary>
        /// Count pairs a string with Destination's int and Level an int with a string, both
        /// convertible. Address pairs a string with an AddressView, which cannot be converted.
        /// </summary>
        public string Count { get; set; }
        public int Level { get; set; }
        public string Address { get; set; }
        public int? Total { get; set; }
        public Address Fixed { get; set; }
    }

    public class Destination
    {
        public int Count { get; set; }
        public string Level { get; set; }
        public AddressView Address { get; set; }
        /// <summary>
        /// Getter only, always returning null, so the copy cannot write Fixed and records
        /// CanNotWrite.
        /// </summary>
        public AddressView Fixed { get { return null; } }
    }

    [DataContract]
    public class ContractData
    {
        [DataMember] public int Total { get; set; }
        /// <summary>
        /// Not a DataMember: the flag is paired with Total by its name, Total plus "Specified", and
        /// set when a value is copied in.
        /// </summary>
        public bool TotalSpecified { get; set; }
        [DataMember] public int? Level { get; set; }
        public bool LevelSpecified { get; set; }
    }
}
