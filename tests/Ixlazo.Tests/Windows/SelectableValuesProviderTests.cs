/*
 * Registers a Fruits category built from an enum and binds list controls to it with
 * SelectableValuesProvider between BeginInit and EndInit, as designer code does. The test checks
 * that both a form's combo box and a nested user control's list box are filled from the
 * application container. The panel binds its list in its own constructor, before it is added to
 * the form, so the test also covers a provider whose target control has no form yet.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ixlazo.ComponentModel;
using Ixlazo.SelectableValues;
using Ixlazo.Windows.Forms.Controls;
using Xunit;

namespace Ixlazo.Tests.Windows
{
    public enum TestFruit
    {
        /// <summary>
        /// EnumDisplayName supplies the item text, and the test expects these names in declaration
        /// order.
        /// </summary>
        [EnumDisplayName("りんご")]
        Apple,
        [EnumDisplayName("みかん")]
        Orange,
    }

    /// <summary>Category "Fruits", added to the application container by Config/Windows/Ixlazo.Tests.config.</summary>
    public class TestSelectableValuesExtension : SelectableValuesExtension
    {
        protected override void Setup()
        {
            // Each member of TestFruit becomes a SelectableValue in category Fruits.
            RegisterFromEnum("Fruits", typeof(TestFruit));
        }
    }

    /// <summary>A user control whose list box is bound before the control is placed on a form.</summary>
    public class FruitPanel : UserControl
    {
        public readonly ListBox List = new ListBox();

        public FruitPanel()
        {
            var provider = new SelectableValuesProvider();
            ((ISupportInitialize)provider).BeginInit();
            Controls.Add(List);
            provider.SetSelectableCategoryName(List, "Fruits");
            // The provider gets its target control and category while initialization is suspended,
            // matching the order of generated designer code.
            provider.TargetControl = this;
            ((ISupportInitialize)provider).EndInit();
        }
    }

    /// <summary>A form as the designer writes it: a combo box bound by a provider, and a <see cref="FruitPanel"/>.</summary>
    public class FruitForm : Form
    {
        public readonly ComboBox Combo = new ComboBox();
        public readonly FruitPanel Panel = new FruitPanel();

        public FruitForm()
        {
            var provider = new SelectableValuesProvider();
            ((ISupportInitialize)provider).BeginInit();
            Controls.Add(Combo);
            Controls.Add(Panel);
            provider.SetSelectableCategoryName(Combo, "Fruits");
            provider.TargetControl = this;
            ((ISupportInitialize)provider).EndInit();
        }
    }

    [Collection("Windows")]
    public class SelectableValuesProviderTests
    {
        [Fact]
        public void ProviderFillsListControlsFromCategoryOfApplicationContainer()
        {
            using (new WindowsTestEnvironment())
            {
                // The framework is started before the form is created, so the providers can reach
                // the application container.
                IxlazoFramework.Run();
                using (var form = new FruitForm())
                {
                    foreach (ListControl control in new ListControl[] { form.Combo, form.Panel.List })
                    {
                        // DataSource is read back as SelectableValue items; the item text comes
                        // from the display names, and the value member is StringValue.
                        var values = ((System.Collections.IEnumerable)control.DataSource).Cast<SelectableValue>();
                        Assert.Equal(new[] { "りんご", "みかん" }, values.Select(v => control.GetItemText(v)));
                        Assert.Equal("StringValue", control.ValueMember);
                    }
                }
            }
        }
    }
}
