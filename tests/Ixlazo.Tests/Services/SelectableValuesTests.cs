/*
 * Reads the four categories that ServicesSelectableValuesExtension registers, one for each source
 * kind: enum, fixed list, database query and business logic. The constructor seeds Colors with one
 * row in the fresh database the base class sets up. The second test shows that a category keeps
 * its first loaded values until Reload is called for it.
 */
using System.Collections.Generic;
using System.Linq;
using Ixlazo.BizLogic;
using Ixlazo.ComponentModel;
using Ixlazo.Data;
using Ixlazo.SelectableValues;
using Xunit;

namespace Ixlazo.Tests.Services
{
    public class SelectableValuesTests : ServicesTestBase
    {
        public SelectableValuesTests()
        {
            ColorTable.Create(DbAccessManager.GetDbCommandExecutor<DbCommandExecutor>(Container, null), "R", "Red");
        }

        private IEnumerable<string> DisplayNames(string category)
        {
            return SelectableValuesManager.GetSelectableValues(Container, category).Select(value => value.DisplayName);
        }

        [Fact]
        public void EachBuilderKindGivesItsValues()
        {
            // Low shows its EnumDisplayName text; High has no attribute and shows its member name.
            Assert.Equal(new[] { "低", "High" }, DisplayNames("Priorities"));
            Assert.Equal(Priority.High, SelectableValuesManager.GetSelectableValues(Container, "Priorities")[1].Value);
            Assert.Equal(new[] { "Small", "Large" }, DisplayNames("Sizes"));
            Assert.Equal(new[] { "Red" }, DisplayNames("Colors"));
            Assert.Equal("R", SelectableValuesManager.GetSelectableValues(Container, "Colors")[0].StringValue);
            Assert.Equal(new[] { "Tokyo", "Osaka" }, DisplayNames("Shops"));
        }

        [Fact]
        public void ValuesAreCachedUntilReload()
        {
            Assert.Equal(new[] { "Red" }, DisplayNames("Colors"));
            ColorTable.Insert(DbAccessManager.GetDbCommandExecutor<DbCommandExecutor>(Container, null), "G", "Green");
            // Green is now in the table, yet the cached list still holds only Red.
            Assert.Equal(new[] { "Red" }, DisplayNames("Colors"));

            SelectableValuesManager.Reload("Colors");

            Assert.Equal(new[] { "Red", "Green" }, DisplayNames("Colors"));
        }
    }

    public enum Priority
    {
        [EnumDisplayName("低")]
        Low,

        High
    }

    /// <summary>
    /// Added to the application container by Ixlazo.Tests.Services.config; one category per builder kind.
    /// </summary>
    public class ServicesSelectableValuesExtension : SelectableValuesExtension
    {
        protected override void Setup()
        {
            RegisterFromEnum("Priorities", typeof(Priority));
            Register("Sizes", new List<SelectableValue> { new SelectableValue("Small", "S"), new SelectableValue("Large", "L") });
            // The column aliases DisplayName and Value feed each value. Ordering by rowid keeps
            // insertion order, so Red comes before Green after the reload.
            RegisterFromDatabase("Colors", "SELECT Name AS DisplayName, Code AS Value FROM Colors ORDER BY rowid");
            // Calls OrderLogic.Shops through the ClientBizLogic executor, which gives Tokyo then
            // Osaka.
            RegisterFromBizLogic("Shops", new BizLogicInfo("ClientBizLogic", typeof(OrderLogic), "Orders", "Shops"));
        }
    }
}
