/*
 * Designer for EventProcessWorker components. When a new component is placed on the design
 * surface, the base defaults are applied first. Its TargetControl property is then set, through
 * ReflectionUtility, to the root component being designed.
 */
using System.Collections.Generic;
using Ixlazo.Design.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.Forms.Controls.Design
{
    /// <summary>
    /// <see cref="Ixlazo.Windows.Forms.Controls.EventProcessWorker"/>をデザインするデザイナです。
    /// </summary>
    public class EventProcessWorkerDesigner : WindowsFormsComponentDesigner
    {
        /// <summary>
        /// 新規初期化がされた際に行われるデフォルト値の設定です。
        /// </summary>
        /// <param name="defaultValues"></param>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            Control root = this.RootComponent as Control;
            // If the root is not a Control, the as cast gives null, and null is what gets
            // assigned.
            ReflectionUtility.SetPropertyValue(this.Component, "TargetControl", root);
        }
    }
}
