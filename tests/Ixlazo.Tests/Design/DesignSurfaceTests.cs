/*
 * Runs Ixlazo's Windows Forms design-time components on a real DesignSurface that hosts a Form. It
 * expects a component created from the toolbox to target the designed form. It expects the editors
 * of EventProcessWorker's nested settings to create each setting once and return it again on later
 * edits. It drives DumpAssembliesEditor through DialogDriver, which inspects the dialog in place
 * of a user, while EditContext acts as the property grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Ixlazo.DataCopy;
using Ixlazo.Design.Controls;
using Ixlazo.Windows.Forms.Controls;
using Xunit;

namespace Ixlazo.Tests.Design
{
    public class DesignSurfaceTests
    {
        [Theory]
        [InlineData(typeof(EventProcessWorker))]
        [InlineData(typeof(SelectableValuesProvider))]
        [InlineData(typeof(FormForwarder))]
        public void DroppingAComponentTargetsTheDesignedForm(Type componentType)
        {
            using (var surface = new DesignSurface())
            {
                // BeginLoad with a type makes the surface create a Form as its root component,
                // which host.RootComponent returns.
                surface.BeginLoad(typeof(Form));
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

                // CreateComponents goes through the same path as a toolbox drop, so the
                // component's designer initialization runs; exactly one component is expected.
                IComponent component = new ToolboxItem(componentType).CreateComponents(host, new Hashtable()).Single();

                // TargetControl is read by reflection so that one test body covers all three
                // component types.
                Assert.Same(host.RootComponent, componentType.GetProperty("TargetControl").GetValue(component));
            }
        }

        [Fact]
        public void InstantiatingEditorsCreateTheNestedSettingsOnceAndKeepThem()
        {
            using (var surface = new DesignSurface())
            {
                surface.BeginLoad(typeof(Form));
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                var worker = (EventProcessWorker)host.CreateComponent(typeof(EventProcessWorker));

                foreach (string name in new[] { "ViewDataValidation", "RequestDataBuild", "BizLogicExecution", "ResponseDataReflection" })
                {
                    var context = new EditContext(worker, name, surface);
                    // Each of the four settings is expected to be edited through a modal dialog.
                    Assert.Equal(UITypeEditorEditStyle.Modal, context.Editor.GetEditStyle(context));

                    // The first edit must return an instance of the property's type and store it
                    // on the worker; a second edit must hand back that same object rather than a
                    // new one.
                    object created = context.Edit();

                    Assert.IsType(context.PropertyDescriptor.PropertyType, created);
                    Assert.Same(created, context.PropertyDescriptor.GetValue(worker));
                    Assert.Same(created, context.Edit());
                }

                // The Mapping editor of the RequestDataBuild setting produces a
                // DesignTimeMappingInfo, the same type the DataCopy designer-serialization test
                // turns into an InstanceDescriptor.
                var mapping = new EditContext(worker.RequestDataBuild, "Mapping", surface).Edit();
                Assert.IsType<DesignTimeMappingInfo>(mapping);
                Assert.Same(mapping, worker.RequestDataBuild.Mapping);
            }
        }

        [Fact]
        public void AssemblyDumpListsTheLoadedAssemblies()
        {
            string[] listed = null;
            var driver = new DialogDriver
            {
                Answer = form =>
                {
                    var list = form.Controls.OfType<ListView>().Single();
                    listed = list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                    return DialogResult.OK;
                }
            };
            var services = new ServiceContainer();
            // The editor gets IWindowsFormsEditorService from the provider to show its dialog, and
            // DialogDriver answers it.
            services.AddService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService), driver);

            // Captured before EditValue, so every assembly loaded by then must be listed;
            // assemblies loaded later only add extra entries, which Except ignores.
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.FullName).ToArray();

            // Context and value are null; after the dialog returns DialogResult.OK, the editor is
            // expected to return the string "OK".
            var result = new DumpAssembliesEditor().EditValue(null, services, null);

            Assert.Equal("OK", result);
            Assert.Empty(loaded.Except(listed));
        }
    }
}
