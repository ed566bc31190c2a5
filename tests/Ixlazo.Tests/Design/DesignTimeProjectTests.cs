/*
 * Runs two design-time checks against a designer surface that loads DesignedForm. Each check runs
 * inside a new application domain that is unloaded afterwards. InDesignDomain builds that domain
 * from the current base directory and configuration file, creates a DesignTimeProject in it
 * through remoting, and hands the proxy to the job; the job's string lines are then compared with
 * the expected ones. The DesignTimeProject constructor registers a DTE service for the project
 * file, starts loading the form, and layers DialogDriver as the editor service over the surface's
 * services. ChooseBizLogic and PickerNames then drive the real editors through that provider.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ixlazo.BizLogic;
using Ixlazo.Design.Controls;
using Ixlazo.SelectableValues;
using Ixlazo.Unity;
using Ixlazo.Windows.Forms.Controls;
using Ixlazo.Windows.Forms.Events;
using Ixlazo.Windows.Forms.Controls.Design;
using Xunit;

namespace Ixlazo.Tests.Design
{
    /// <summary>
    /// The design-time jobs that read the edited project (Config/Design/Project, named to the
    /// editors by the DTE stand-in). They swap the framework's loader and container builder, so
    /// each runs in an application domain of its own, as in a fresh designer process.
    /// </summary>
    public class DesignTimeProjectTests
    {
        [Fact]
        public void BizLogicEditorListsTheProjectsBizLogicsAndSetsTheChosenOne()
        {
            // The job runs in the other domain, and only its string array crosses back to this
            // one.
            string[] result = InDesignDomain(project => project.ChooseBizLogic());

            // The executors line starts with a bar because the combo box holds an empty item,
            // which the ordinal-free OrderBy puts first before string.Join. The chosen line joins
            // the four BizLogicInfo parts with semicolons.
            Assert.Equal(new[]
            {
                "executors: |ClientBizLogic|WcfChannel|WcfProxy",
                "listed: True",
                "names: Order",
                "methods contain Register: True",
                "chosen: ClientBizLogic;Ixlazo.Tests.Design.DesignedBizLogic;Order;Register",
                "changes: 1",
            }, result);
        }

        [Fact]
        public void DesignTimeContainerReadsTheProjectsConfigFilesForTheNamePickers()
        {
            // Event process and progress set names are sorted inside the job, while categories
            // keep the order the manager returns.
            string[] result = InDesignDomain(project => project.PickerNames());

            Assert.Equal(new[]
            {
                "event processes: Default",
                "progress sets: BizLogicOnly|Default|Nothing",
                "categories: Weekdays",
            }, result);
        }

        /// <summary>
        /// The job's result is returned from inside try, so the domain is unloaded in finally
        /// whether the job returns or throws.
        /// </summary>
        private static string[] InDesignDomain(Func<DesignTimeProject, string[]> job)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,
            };
            AppDomain domain = AppDomain.CreateDomain("Design", null, setup);
            try
            {
                // DesignTimeProject derives from MarshalByRefObject, so this returns a proxy and
                // its constructor, including the designer load, runs in the new domain.
                var project = (DesignTimeProject)domain.CreateInstanceAndUnwrap(
                    typeof(DesignTimeProject).Assembly.FullName, typeof(DesignTimeProject).FullName);
                return job(project);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>A designer session on <see cref="DesignedForm"/>, run in its own application domain.</summary>
    public class DesignTimeProject : MarshalByRefObject
    {
        /// <summary>
        /// The designer surface owns the host and the root form for the session's lifetime.
        /// </summary>
        private readonly DesignSurface _surface;
        /// <summary>
        /// Its Answer callback decides how each dialog that an editor shows is handled.
        /// </summary>
        private readonly DialogDriver _driver = new DialogDriver();
        /// <summary>
        /// A child of the surface's services, so editors can find the editor service here and still
        /// reach every surface service.
        /// </summary>
        private readonly ServiceContainer _provider;

        public DesignTimeProject()
        {
            var ide = new ServiceContainer();
            // The project file path is built from the base directory, so it resolves under the
            // test output folder in whichever domain runs this.
            string projectFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Design", "Project", "Ixlazo.Tests.csproj");
            // The DTE object is created for this project file under the project name Ixlazo.Tests,
            // and editors fetch it from the IDE-level container.
            ide.AddService(typeof(EnvDTE.DTE), DteStandIn.StandInDte.Create(projectFile, "Ixlazo.Tests"));
            // The IDE container is the surface's parent provider, so services the surface lacks,
            // such as DTE, are looked up there.
            _surface = new DesignSurface(ide);
            // Passing a type loads a new DesignedForm as the root component; Host and
            // CreateComponent depend on this load.
            _surface.BeginLoad(typeof(DesignedForm));
            // Lookups that miss this container fall through to the surface and then to the IDE
            // container.
            _provider = new ServiceContainer(_surface);
            _provider.AddService(typeof(IWindowsFormsEditorService), _driver);
        }

        private IDesignerHost Host
        {
            get { return (IDesignerHost)_surface.GetService(typeof(IDesignerHost)); }
        }

        public string[] ChooseBizLogic()
        {
            // Creating the worker through the host adds it to the designed form's container, so it
            // has a site the editors can use.
            var worker = (EventProcessWorker)Host.CreateComponent(typeof(EventProcessWorker));
            // This edit runs before the next line reads worker.BizLogicExecution, so the second
            // context targets whatever value this edit leaves on the worker.
            new EditContext(worker, "BizLogicExecution", _provider).Edit();
            var context = new EditContext(worker.BizLogicExecution, "BizLogic", _provider);
            string executors = null, names = null;
            bool listed = false, hasMethod = false;
            // The lambda runs during context.Edit() below, when the editor asks for a dialog, and
            // records what it sees in the captured locals.
            _driver.Answer = dialog =>
            {
                // Showing the dialog raises its load before any control is queried or selected.
                dialog.Show();
                var executor = Find<ComboBox>(dialog, "cmbExecutorName");
                // OrderBy makes the string independent of the combo box's item order.
                executors = string.Join("|", executor.Items.Cast<string>().OrderBy(name => name));
                executor.SelectedItem = "ClientBizLogic";

                var tree = Find<TypeSelectionTreeView>(dialog, "treeTypes");
                // Flatten walks every level of the tree, so the node is found at any depth;
                // FirstOrDefault yields null when the type is not listed.
                TreeNode node = Flatten(tree.Nodes).FirstOrDefault(n => n.Tag as Type == typeof(DesignedBizLogic));
                // Listed requires both that the node exists and that it sits at the level the tree
                // view uses for type nodes.
                listed = node != null && node.Level == TypeSelectionTreeView.TypeNodeLevel;
                // Selecting the type node comes before reading lstConfigNames, so the name and
                // method lists are read after the type choice.
                tree.SelectedNode = node;

                var configNames = Find<ListBox>(dialog, "lstConfigNames");
                names = string.Join("|", configNames.Items.Cast<string>());
                configNames.SelectedItem = "Order";
                var methods = Find<ListBox>(dialog, "lstMethods");
                hasMethod = methods.Items.Contains("Register");
                methods.SelectedItem = "Register";

                // Clicking OK lets the dialog apply its selections, and the returned DialogResult
                // is what the editor receives for the dialog.
                Find<Button>(dialog, "btnOK").PerformClick();
                return dialog.DialogResult;
            };

            // Edit returns the value the editor produced, cast here to BizLogicInfo;
            // context.Changes is read afterwards for the changes line.
            var info = (BizLogicInfo)context.Edit();

            return new[]
            {
                "executors: " + executors,
                "listed: " + listed,
                "names: " + names,
                "methods contain Register: " + hasMethod,
                "chosen: " + info.ExecutorName + ";" + info.BizLogicType + ";" + info.BizLogicName + ";" + info.MethodName,
                "changes: " + context.Changes,
            };
        }

        public string[] PickerNames()
        {
            // The picker sets up the design-time loader and container, then opens its list. Mono's
            // ObjectSelectorEditor implements neither EditValue nor FillTreeWithData, so the list
            // is read below through the calls that the picker's FillTreeWithData makes.
            try
            {
                // The call is made only for its side effect of preparing the design-time loader
                // and container; the context and value are both null.
                new SelectableCategoryNameEditor().EditValue(null, _provider, null);
            }
            catch (NotImplementedException)
            {
            }

            // The container keyed by the form assembly's name is the one that setup filled from
            // the project's configuration files.
            var container = UnityManager.GetApplicationContainer(typeof(DesignedForm).Assembly.GetName());
            EventProcessManager events = EventProcessManager.GetManager(container);
            return new[]
            {
                "event processes: " + string.Join("|", events.InfoManager.EventProcessNames.OrderBy(name => name)),
                "progress sets: " + string.Join("|", events.ProgressInfoManager.ProgressSetNames.OrderBy(name => name)),
                "categories: " + string.Join("|", SelectableValuesManager.GetManager(container).InfoManager.CategoryNames),
            };
        }

        private static T Find<T>(Form dialog, string name) where T : Control
        {
            // Find searches nested controls, and Single throws when no control, or more than one,
            // has the name.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            // Each node is yielded before its descendants, so a root A with a child B yields A
            // then B.
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Flatten(node.Nodes)));
        }
    }
}
