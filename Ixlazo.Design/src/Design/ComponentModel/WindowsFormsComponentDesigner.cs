/*
 * Base designer that gives subclasses the root component of the design surface. It looks the root
 * up through the IDesignerHost service on every read.
 */
using System.ComponentModel.Design;

namespace Ixlazo.Design.ComponentModel
{
    /// <summary>
    /// Windowsデザインコンポーネントのデザイナです。
    /// </summary>
    public class WindowsFormsComponentDesigner : System.ComponentModel.Design.ComponentDesigner
    {
        /// <summary>
        /// Windowsフォームのルートコントロールを取得します。
        /// </summary>
        protected System.ComponentModel.IComponent RootComponent
        {
            get 
            {
                IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                return host.RootComponent;
            }
        }
    }
}
