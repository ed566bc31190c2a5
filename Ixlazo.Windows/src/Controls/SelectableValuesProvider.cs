/*
 * Lets the Windows Forms designer attach a selectable-values category name to any ListControl,
 * then binds each such control to that category's values once initialization ends. The names are
 * kept in one dictionary keyed by control, filled through the Get/SetSelectableCategoryName pair
 * that ProvideProperty exposes. EndInit is the trigger. In design mode it only clears bindings.
 * Otherwise it looks for the form that holds TargetControl; if there is none yet, it listens for
 * ParentChanged on the topmost ancestor and retries on each change. Binding resolves the
 * application container from the form's assembly name and asks SelectableValuesManager for the
 * category's list. TargetControl must be set before EndInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.SelectableValues;
using Ixlazo.Unity;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms.Properties;

namespace Ixlazo.Windows.Forms.Controls
{
    /// <summary>
    /// 選択値の設定を扱うコンポーネントです。
    /// </summary>
    [ProvideProperty("SelectableCategoryName", typeof(ListControl))]
    [Designer("Ixlazo.Windows.Forms.Controls.Design.SelectableValuesProviderDesigner, Ixlazo.Design")]
    public class SelectableValuesProvider : Component, IExtenderProvider, ISupportInitialize
    {
        #region IDisposable メンバ

        /// <summary>
        /// このアプリケーションで使われているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合は true を指定。
        /// アンマネージド リソースだけを破棄する場合は false を指定。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent in both constructors and is disposed
            // only on the disposing path, never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Component container created by InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// 設定対象のフォームを取得します。
        /// </summary>
        [Browsable(false)]
        public Form TargetForm
        {
            get
            {
                // Unlike TryGetTargetForm, this getter never returns null: a missing TargetControl
                // and a control not yet placed on a form both throw InvalidOperationException.
                if (this.TargetControl == null)
                {
                    throw new InvalidOperationException(
                        MessageResources.ErrorInvalidPropertyNull.GetMessage(
                            this.GetType(),
                            "TargetControl"));
                }

                // FindForm walks the parent chain and returns null while the control is not yet on
                // a form.
                Form targetForm = TargetControl.FindForm();

                if (targetForm == null)
                {
                    throw new InvalidOperationException(MessageResources
                                                                        .ErrorControlsTargetFormNotFound
                                                                        .GetMessage(
                                                                            TargetControl.GetType(),
                                                                            TargetControl.Name));
                }

                return targetForm;
            }
        }

        /// <summary>
        /// 設置先のコントロールを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Control TargetControl { get; set; }

        #region プロパティ レコード --- SelectableCategoryName

        /// <summary>
        /// コントロールに選択値カテゴリ名を関連付けるレコードです。
        /// </summary>
        private Dictionary<ListControl, string> _categoryNameMapping =
            new Dictionary<ListControl, string>();

        #endregion プロパティ レコード --- SelectableCategoryName

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SelectableValuesProvider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンテナを利用して、新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="container">
        /// このインスタンスを追加する<see cref="IContainer"/>です。
        /// </param>
        public SelectableValuesProvider(IContainer container)
        {
            // Adding the provider to the supplied container means a Container disposes this
            // provider when the Container itself is disposed.
            container.Add(this);
            InitializeComponent();
        }

        #region IExtenderProvider member

        /// <summary>
        /// このExtender Provider がエクステンダ プロパティを指定のオブジェクトに提供できるかを指定する値を返します。
        /// </summary>
        /// <param name="extendee">エクステンダ プロパティを受け取るオブジェクト。</param>
        /// <returns>オブジェクトが <see cref="ListControl"/> の場合は true。それ以外の場合は false。</returns>
        public bool CanExtend(object extendee)
        {
            // Matches the ProvideProperty attribute, so SelectableCategoryName appears only on
            // ListControl-derived controls such as ComboBox and ListBox.
            return extendee is ListControl;
        }

        /// <summary>
        /// コントロールに関連付けられた選択値カテゴリ名を取得します。
        /// </summary>
        /// <param name="control">取得元のコントロールです。</param>
        /// <returns>選択値カテゴリ名です。カテゴリ名は設定されていない場合は<c>null</c>を返します。</returns>
        [DisplayName("SelectableCategoryName")]
        [DefaultValue(null)]
        [Editor("Ixlazo.Windows.Forms.Controls.Design.SelectableCategoryNameEditor, Ixlazo.Design", typeof(System.Drawing.Design.UITypeEditor))]
        public string GetSelectableCategoryName(ListControl control)
        {
            string categoryName;

            // A control that was never given a name returns null. A null control throws
            // ArgumentNullException from the dictionary.
            if (!_categoryNameMapping.TryGetValue(control, out categoryName))
            {
                categoryName = null;
            }

            return categoryName;
        }

        /// <summary>
        /// コントロールに選択値カテゴリ名を関連付けるメソッドです。
        /// </summary>
        /// <param name="control">カテゴリ名を関連付けるコントロールです。</param>
        /// <param name="categoryName">設定する選択値カテゴリ名です。</param>
        public void SetSelectableCategoryName(ListControl control, string categoryName)
        {
            // Replaces any earlier name for the control. Null or empty names are stored as given
            // and are skipped later when binding.
            _categoryNameMapping[control] = categoryName;
        }

        #endregion IExtenderProvider member

        #region ISupportInitialize member

        /// <summary>
        /// 初期化を開始します。
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "t", Justification = "レビュー結果により問題なしと判断")]
        public void BeginInit()
        {
        }

        /// <summary>
        /// 初期化を終了します。
        /// </summary>
        public void EndInit()
        {
            // In design mode no container or values are looked up; the mapped controls only have
            // their bindings cleared.
            if (IxlazoFramework.DesignMode)
            {
                SetAllPropertiesForDesignMode();
                return;
            }

            TrySetAllProperties();
        }

        /// <summary>
        /// 適用する全てのプロパティの設定を試みます。
        /// </summary>
        protected virtual void TrySetAllProperties()
        {
            // Throws InvalidOperationException when TargetControl is unset. A null result only
            // means that no form has been reached yet.
            Form targetForm = TryGetTargetForm();

            // Binding is deferred: the handler on the topmost ancestor retries after each parent
            // change, and the retry subscribes again if there is still no form.
            if (targetForm == null)
            {
                // ルートコントロールの親コントロールが設定されるのを待つ
                RootControl.ParentChanged += new EventHandler(RootControl_ParentChanged);
                return;
            }

            SetAllProperties(targetForm);
        }

        /// <summary>
        /// ルートコントロールの親コントロールが設定された時に発生します。
        /// プロパティの設定を試みます。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントデータを格納している <see cref="EventArgs"/> です。</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "t", Justification = "レビュー結果により問題なしと判断")]
        private void RootControl_ParentChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Unsubscribing first gives one retry per change, and the retry recomputes
            // RootControl, which may now be a new ancestor. For example, a control in a parentless
            // panel subscribes on the panel. Adding the panel to a container that is not on a form
            // moves the subscription to that container. Adding that container to a form lets
            // binding run.
            control.ParentChanged -= new EventHandler(RootControl_ParentChanged);

            TrySetAllProperties();
        }

        /// <summary>
        /// 対象となるフォームを取得を試みます。
        /// </summary>
        /// <returns>
        /// 対象となるフォームです。
        /// 見つからないときには<c>null</c>です。
        /// </returns>
        protected virtual Form TryGetTargetForm()
        {
            if (this.TargetControl == null)
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorInvalidPropertyNull.GetMessage(
                        this.GetType(),
                        "TargetControl"));
            }

            return TargetControl.FindForm();
        }

        /// <summary>
        /// ルートコントロールを取得します。
        /// </summary>
        protected virtual Control RootControl
        {
            get
            {
                // Starts at TargetControl, which must be set, and climbs Parent to the top. A
                // control with no parent is its own root.
                Control root = TargetControl;

                while (root.Parent != null)
                {
                    root = root.Parent;
                }

                return root;
            }
        }

        /// <summary>
        /// 適用する全てのプロパティの設定を行います。
        /// </summary>
        /// <param name="targetForm">
        /// 対象となるフォームです。
        /// </param>
        protected virtual void SetAllProperties(Form targetForm)
        {
            // Binds every mapped control in the dictionary's enumeration order; entries without a
            // name are skipped inside SetProperties.
            foreach (KeyValuePair<ListControl, string> record in _categoryNameMapping)
            {
                var control = record.Key;
                var categoryName = record.Value;

                SetProperties(targetForm, control, categoryName);
            }
        }

        /// <summary>
        /// プロパティの設定を行います。
        /// </summary>
        /// <param name="targetForm">
        /// 対象となるフォームです。
        /// </param>
        /// <param name="control">
        /// 対象とするコントロールです。
        /// </param>
        /// <param name="categoryName">
        /// 取得する選択値のカテゴリ名です。
        /// </param>
        protected virtual void SetProperties(Form targetForm, ListControl control, string categoryName)
        {
            // A null or empty name leaves the control's existing data source untouched.
            if (string.IsNullOrEmpty(categoryName))
            {
                return;
            }

            // コンテナを取得する
            var assemblyName = FormUtility.GetFormAssemblyName(targetForm);
            // The container is chosen by the assembly name FormUtility returns for the form, so
            // the values come from that application container.
            IUnityContainer container = UnityManager.GetApplicationContainer(assemblyName);

            // 選択値を取得する
            IList<SelectableValue> values =
                SelectableValuesManager.GetSelectableValues(container, categoryName);

            // 選択値をコントロールに追加する
            control.DataSource = values;
            // ValueMember and DisplayMember name SelectableValue properties: each item's
            // StringValue becomes the selected value and its DisplayName the shown text.
            control.ValueMember = "StringValue";
            control.DisplayMember = "DisplayName";
        }

        /// <summary>
        /// 適用する全てのプロパティを設計用にセットします。
        /// </summary>
        protected virtual void SetAllPropertiesForDesignMode()
        {
            // Walks the same mappings as SetAllProperties but needs no form or container.
            foreach (KeyValuePair<ListControl, string> record in _categoryNameMapping)
            {
                var control = record.Key;
                var categoryName = record.Value;

                SetPropertiesForDesignMode(control, categoryName);
            }
        }

        /// <summary>
        /// プロパティを設計用にセットします。
        /// </summary>
        /// <param name="control">
        /// 対象とするコントロールです。
        /// </param>
        /// <param name="categoryName">
        /// 取得する選択値のカテゴリ名です。
        /// </param>
        protected virtual void SetPropertiesForDesignMode(ListControl control, string categoryName)
        {
            // Only controls that have a category name are cleared; the others keep whatever the
            // designer set.
            if (string.IsNullOrEmpty(categoryName))
            {
                return;
            }

            // 選択値をコントロールに追加する
            control.DataSource = null;
            // Clearing the member names along with DataSource leaves no binding that refers to
            // SelectableValue properties at design time.
            control.ValueMember = null;
            control.DisplayMember = null;
        }

        #endregion ISupportInitialize member
    }
}
