using System;
using System.IO;
using System.Reflection;
using Ixlazo.Unity;
using Ixlazo.Validation.Validators;
using Ixlazo.Windows.ViewModel.Validation;
using Microsoft.Practices.Unity;

namespace Ixlazo.Tests.ViewModel
{
    /// <summary>
    /// Root view data: the order number is checked in the default ruleset "Entry"; the lines get "Line" under
    /// "Entry" and "LineStrict" under "Strict" (list items map by the path without index, "Lines[]"); the address gets "Address" under "Entry".
    /// </summary>
    [DefaultRuleset("Entry")]
    [RulesetMapping("Entry", "Line", "Lines[]")]
    [RulesetMapping("Strict", "LineStrict", "Lines[]")]
    [RulesetMapping("Entry", "Address", "Address")]
    public class OrderViewData : ValidatableRootViewData
    {
        [CapAlphaNumericStringValidator(Ruleset = "Entry", MessageTemplate = "OrderNo: A-Z, 0-9")]
        public virtual string OrderNo { get; set; }

        public virtual AddressViewData Address { get; set; }

        public virtual ValidatableNestedViewDataList<LineViewData> Lines { get; set; }
    }

    public class AddressViewData : ValidatableNestedViewData
    {
        [CapAlphaNumericStringValidator(Ruleset = "Address", MessageTemplate = "Zip: A-Z, 0-9")]
        public virtual string Zip { get; set; }
    }

    public class LineViewData : ValidatableNestedViewData
    {
        [NumberValidator(IntegerLength = 3, Ruleset = "Line", MessageTemplate = "Quantity: 3 digits")]
        [NumberValidator(IntegerLength = 1, Ruleset = "LineStrict", MessageTemplate = "Quantity: 1 digit")]
        public virtual string Quantity { get; set; }
    }

    /// <summary>
    /// A property type that intercepted view data does not support, and an object property that counts its reads.
    /// </summary>
    public class CounterViewData : ValidatableRootViewData
    {
        public virtual int Count { get; set; }

        private object _tag;

        public int TagReads;

        public virtual object Tag
        {
            get { TagReads++; return _tag; }
            set { _tag = value; }
        }
    }

    /// <summary>
    /// Loads the application container of this assembly from Config/ViewModel/Ixlazo.Tests.config (view data and
    /// event processing that validates it), and no bootstrap file, while the framework is stopped; Dispose ends the
    /// framework and restores the loader.
    /// </summary>
    internal sealed class ViewModelEnvironment : IDisposable
    {
        private readonly IUnityContainerLoader _previousLoader = UnityManager.ContainerLoader;

        public ViewModelEnvironment()
        {
            IxlazoFramework.Exit();
            UnityManager.ContainerLoader = new ConfigFolderLoader();
        }

        public void Dispose()
        {
            IxlazoFramework.Exit();
            UnityManager.ContainerLoader = _previousLoader;
        }

        private sealed class ConfigFolderLoader : RuntimeUnityContainerLoader
        {
            public override void LoadBootstrapContainer(IUnityContainer container)
            {
            }

            protected override IUnityContainerImporter CreateApplicationContainerImporter(AssemblyName assemblyName)
            {
                return new FileConfigUnityContainerImporter(
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "ViewModel", assemblyName.Name + ".config"));
            }
        }
    }
}
