using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ixlazo.Tests.Design
{
    /// <summary>The form being designed; its assembly is the project being edited.</summary>
    public class DesignedForm : Form
    {
    }

    /// <summary>A business logic of the edited project, registered as "Order" in its config.</summary>
    public class DesignedBizLogic
    {
        public string Register(string order)
        {
            return order;
        }
    }

    /// <summary>The property grid's part: the edited property of an object on the design surface, and the services of its site.</summary>
    public class EditContext : ITypeDescriptorContext
    {
        private readonly IServiceProvider _provider;

        public EditContext(object instance, string propertyName, IServiceProvider provider)
        {
            Instance = instance;
            PropertyDescriptor = TypeDescriptor.GetProperties(instance)[propertyName];
            _provider = provider;
        }

        public IContainer Container { get { return null; } }
        public object Instance { get; private set; }
        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public int Changes { get; private set; }

        public UITypeEditor Editor
        {
            get { return (UITypeEditor)PropertyDescriptor.GetEditor(typeof(UITypeEditor)); }
        }

        /// <summary>Runs the property's editor as the grid does and sets the value it returns.</summary>
        public object Edit()
        {
            object value = Editor.EditValue(this, this, PropertyDescriptor.GetValue(Instance));
            PropertyDescriptor.SetValue(Instance, value);
            return value;
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        public void OnComponentChanged()
        {
            Changes++;
        }

        public object GetService(Type serviceType)
        {
            return _provider.GetService(serviceType);
        }
    }

    /// <summary>The editor service of the grid; a person's part in the dialog is played by <see cref="Answer"/>.</summary>
    public class DialogDriver : IWindowsFormsEditorService
    {
        public Func<Form, DialogResult> Answer { get; set; }

        public DialogResult ShowDialog(Form dialog)
        {
            return Answer(dialog);
        }

        public void DropDownControl(Control control)
        {
        }

        public void CloseDropDown()
        {
        }
    }
}
