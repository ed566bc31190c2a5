/*
 * Exercises view data created through ValidatableViewDataManager inside a ViewModelEnvironment
 * scope. Assigning a property validates it at once under the default ruleset. Each object, nested
 * or in a list, keeps its own errors, while ValidatableViewDataUtility walks the whole tree.
 * ValidateAll with a ruleset name switches the rules nested data uses, copying revalidates values
 * in the target, and an unsupported property type throws on access. Messages flattens one object's
 * errors into "property:message" strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ixlazo.DataCopy;
using Ixlazo.Windows.ViewModel.Validation;
using Xunit;

namespace Ixlazo.Tests.ViewModel
{
    /// <summary>
    /// View data created by ValidatableViewDataManager from the application container that IxlazoApplication.config
    /// (Interception, SetInterceptorExtension) and Config/ViewModel/Ixlazo.Tests.config (ValidatableViewDataExtension) set up.
    /// </summary>
    [Collection("Windows")]
    public class ValidatableViewDataTests
    {
        private static string[] Messages(ValidatableViewData viewData)
        {
            return viewData.ValidationErrors.Select(e => e.PropertyName + ":" + e.Message).ToArray();
        }

        [Fact]
        public void SettingAPropertyValidatesItByTheDefaultRulesetAlsoInNestedDataAndListItems()
        {
            using (new ViewModelEnvironment())
            {
                OrderViewData order = ValidatableViewDataManager.CreateViewData<OrderViewData>();
                List<string> changed = new List<string>();
                ((INotifyPropertyChanged)order).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

                order.OrderNo = "ab1";
                // "ab1" breaks the uppercase-and-digits rule of OrderNo. Setting "AB1" removes the
                // error again.
                Assert.Equal(new[] { "OrderNo:OrderNo: A-Z, 0-9" }, Messages(order));
                order.OrderNo = "AB1";
                Assert.False(order.HasError);

                order.Address.Zip = "z-1";
                // A nested error is kept on the nested object and not counted in the parent's
                // HasError. The utility's HasError looks through the nested data.
                Assert.False(order.HasError);
                Assert.Equal(new[] { "Zip:Zip: A-Z, 0-9" }, Messages(order.Address));
                Assert.True(ValidatableViewDataUtility.HasError(order));
                // The two OrderNo assignments give two notifications. The only other one the
                // parent raises is for Address, not for Zip.
                Assert.Equal(new[] { "OrderNo", "OrderNo", "Address" }, changed);

                LineViewData line = order.Lines.AddNew();
                // EndNew commits the pending new item at index 0, so it becomes Lines[0].
                order.Lines.EndNew(0);
                line.Quantity = "1234";
                Assert.Equal(new[] { "Quantity:Quantity: 3 digits" }, Messages(line));
                Dictionary<string, List<ValidationErrorInfo>> errors = ValidatableViewDataUtility.CollectValidationErrors(order);
                // Errors are keyed by path to the object that holds them. The order itself has no
                // key because its OrderNo is valid at this point.
                Assert.Equal(new[] { "Address", "Lines[0]" }, errors.Keys.OrderBy(k => k).ToArray());

                order.Address.Zip = "Z1";
                line.Quantity = "12";
                Assert.False(ValidatableViewDataUtility.HasError(order));
            }
        }

        [Fact]
        public void ARulesetMappingSwitchesTheValidatorsOfNestedData()
        {
            using (new ViewModelEnvironment())
            {
                OrderViewData order = ValidatableViewDataManager.CreateViewData<OrderViewData>();
                order.Lines.Add(ValidatableViewDataManager.CreateViewData<LineViewData>());
                order.OrderNo = "ab";
                order.Lines[0].Quantity = "12";
                Assert.True(order.HasError);
                Assert.False(order.Lines[0].HasError);

                // Under Strict, OrderNo "ab" is no longer an error and Quantity "12" breaks a
                // one-digit rule. ValidateAll with no name returns to the default rules.
                order.ValidateAll("Strict");

                Assert.False(order.HasError);
                Assert.Equal(new[] { "Quantity:Quantity: 1 digit" }, Messages(order.Lines[0]));

                order.ValidateAll();

                Assert.True(order.HasError);
                Assert.False(order.Lines[0].HasError);
            }
        }

        [Fact]
        public void CopyingBetweenViewDataCopiesTheValuesWhichTheTargetValidatesItself()
        {
            using (new ViewModelEnvironment())
            {
                OrderViewData source = ValidatableViewDataManager.CreateViewData<OrderViewData>();
                OrderViewData target = ValidatableViewDataManager.CreateViewData<OrderViewData>();
                source.OrderNo = "ab1";
                source.Address.Zip = "Z1";

                // The copy assigns values through the target's properties, so the target records
                // its own error for "ab1", and the nested Zip is copied too.
                DataCopyManager.Copy(source, target);

                Assert.Equal("Z1", target.Address.Zip);
                Assert.Equal(new[] { "OrderNo:OrderNo: A-Z, 0-9" }, Messages(target));
            }
        }
    
        [Fact]
        public void AnUnsupportedPropertyTypeIsRejectedOnSetAndGetNamingViewDataTypeThenPropertyType()
        {
            using (new ViewModelEnvironment())
            {
                CounterViewData counter = ValidatableViewDataManager.CreateViewData<CounterViewData>();
                // The expected text uses the runtime type of the created object, which GetType
                // gives.
                string expected = "viewDataType=" + counter.GetType() + ", propertyType=System.Int32, propertyName=Count";

                Assert.EndsWith(expected, Assert.Throws<NotSupportedException>(() => counter.Count = 1).Message);
                Assert.EndsWith(expected, Assert.Throws<NotSupportedException>(() => counter.Count.ToString()).Message);

                // An object property holding null or nested data is read through its getter once.
                Assert.Null(counter.Tag);
                // TagReads counts the getter calls of Tag, and reading it once gives 1.
                Assert.Equal(1, counter.TagReads);
            }
        }
    }
}
