/*
 * Checks DbCommandExecutor queries on a fresh database. Rows are filtered through a bound
 * parameter, ordered and mapped by column name, and an empty result gives an empty list.
 * ColorTable builds and fills the Colors table with parameterized commands, and
 * SelectableValuesTests uses it too to seed its data.
 */
using System.Collections.Generic;
using System.Data.Common;
using Ixlazo.Data;
using Xunit;

namespace Ixlazo.Tests.Services
{
    /// <summary>
    /// DbCommandExecutor over Mono.Data.Sqlite, through the provider and connection string "ServicesTest"
    /// of the test assembly's configuration.
    /// </summary>
    public class DataTests : ServicesTestBase
    {
        [Fact]
        public void RunsCommandWithParametersAndMapsRows()
        {
            // Gets the executor from DbAccessManager with null passed as the name.
            DbCommandExecutor executor = DbAccessManager.GetDbCommandExecutor<DbCommandExecutor>(Container, null);
            // Seeds three rows: R/Red, G/Green, B/Blue.
            ColorTable.Create(executor, "R", "Red", "G", "Green", "B", "Blue");

            IList<KeyValuePair<string, string>> rows = executor.GetDataList(
                command =>
                {
                    // Excluding G and ordering by Code leaves B then R, the order the assertion
                    // expects.
                    command.CommandText = "SELECT Name, Code FROM Colors WHERE Code <> @code ORDER BY Code";
                    ColorTable.AddParameter(command, "@code", "G");
                },
                (record, mappings) => new KeyValuePair<string, string>(
                    record.GetString(mappings.GetIndex("Code")), record.GetString(mappings.GetIndex("Name"))));

            Assert.Equal(
                new[] { new KeyValuePair<string, string>("B", "Blue"), new KeyValuePair<string, string>("R", "Red") },
                rows);

            // An empty result gives an empty list.
            Assert.Empty(executor.GetDataList(
                command =>
                {
                    command.CommandText = "SELECT Name FROM Colors WHERE Code = @code";
                    ColorTable.AddParameter(command, "@code", "X");
                },
                (record, mappings) => record.GetString(mappings.GetIndex("Name"))));
        }
    }

    internal static class ColorTable
    {
        /// <summary>
        /// Creates the table Colors(Code, Name) and inserts the given code/name pairs.
        /// </summary>
        public static void Create(DbCommandExecutor executor, params string[] codesAndNames)
        {
            executor.Execute(command =>
            {
                // Code is the primary key, so inserting the same code twice fails.
                command.CommandText = "CREATE TABLE Colors (Code TEXT PRIMARY KEY, Name TEXT NOT NULL)";
                command.ExecuteNonQuery();
            });
            // Reads the array two at a time as code, then name; an odd length makes
            // codesAndNames[i + 1] run past the end and throw.
            for (int i = 0; i < codesAndNames.Length; i += 2)
            {
                Insert(executor, codesAndNames[i], codesAndNames[i + 1]);
            }
        }

        public static void Insert(DbCommandExecutor executor, string code, string name)
        {
            // Each insert runs as its own command through Execute.
            executor.Execute(command =>
            {
                command.CommandText = "INSERT INTO Colors (Code, Name) VALUES (@code, @name)";
                AddParameter(command, "@code", code);
                AddParameter(command, "@name", name);
                command.ExecuteNonQuery();
            });
        }

        public static void AddParameter(DbCommand command, string name, object value)
        {
            // CreateParameter gives the command's own provider parameter type, so this helper
            // works for any DbCommand.
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
