/*
 * Checks that the ClientBizLogic info manager of the test application container accepts a plain
 * class as business logic and refuses forms, user controls and view data. The four sample types
 * sit in this assembly, so this assembly's config file decides how the container is built.
 */
using System.Windows.Forms;
using Ixlazo.BizLogic;
using Ixlazo.Unity;
using Ixlazo.Windows.ViewModel;
using Xunit;

namespace Ixlazo.Tests.Windows
{
    public class OrderBizLogic
    {
        public string Find(string key)
        {
            return key;
        }
    }

    public class OrderForm : Form
    {
    }

    public class OrderPanel : UserControl
    {
    }

    public class OrderViewData : ViewDataBase
    {
        public string Find(string key)
        {
            return key;
        }
    }

    [Collection("Windows")]
    public class ClientBizLogicTests
    {
        [Fact]
        public void ClientBizLogicKeepsFormsUserControlsAndViewDataOutOfDiscovery()
        {
            using (new WindowsTestEnvironment())
            {
                // Config/Windows/Ixlazo.Tests.config adds ClientBizLogicExtension to the application container.
                var container = UnityManager.GetApplicationContainer(typeof(OrderBizLogic).Assembly.GetName());
                // The manager is resolved by the registration name ClientBizLogic from the
                // container that WindowsTestEnvironment loads from Config/Windows.
                var infoManager = UnityContainerUtility.Resolve<IBizLogicInfoManager>(container, "ClientBizLogic");

                Assert.True(infoManager.IsSupportedBizLogicType(typeof(OrderBizLogic)));
                // The next three types must be refused because of their base classes, even though
                // OrderViewData has a public Find just like OrderBizLogic.
                Assert.False(infoManager.IsSupportedBizLogicType(typeof(OrderForm)));
                Assert.False(infoManager.IsSupportedBizLogicType(typeof(OrderPanel)));
                Assert.False(infoManager.IsSupportedBizLogicType(typeof(OrderViewData)));
            }
        }
    }
}
