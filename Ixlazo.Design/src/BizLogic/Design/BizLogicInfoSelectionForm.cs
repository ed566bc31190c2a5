/*
 * Lets the user choose four linked values for a business logic call: an executor name, a business
 * logic type, a definition name and a method name. Each value has a text field, and the text field
 * is kept in step with a combobox, tree or list. Load copies the public properties into the
 * controls. After that, each change handler writes the edited text back into its property and
 * rebuilds the candidates that depend on it. A new executor rebuilds the type tree, then the
 * definition names, then the method names. A new type rebuilds only the last two. UnityContainer
 * must be set before Load, because every candidate lookup resolves the manager through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.Collections;
using Ixlazo.ComponentModel;
using Ixlazo.Design;
using Ixlazo.Design.Controls;
using Ixlazo.Logging;

namespace Ixlazo.BizLogic.Design
{
    /// <summary>
    /// ビジネスロジック情報の選択フォーム。
    /// </summary>
    public partial class BizLogicInfoSelectionForm : Form
    {
        /// <summary>
        /// A single logger is shared by all instances. Every Start/End trace is guarded by
        /// IsTraceEnabled, so the reflective GetCurrentMethod call only runs while tracing.
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger();

        /// <summary>
        /// 「ビジネスロジック定義種別」のプロパティを取得する。
        /// </summary>
        public string ExecutorName { get; set; }

        /// <summary>
        /// 「ビジネスロジック定義名」のプロパティを取得する。
        /// </summary>
        public string BizLogicName { get; set; }

        /// <summary>
        /// 「ビジネスロジック型」のプロパティを取得する。
        /// </summary>
        public Type BizLogicType { get; set; }

        /// <summary>
        /// 「ビジネスロジックメソッド名」のプロパティを取得する。
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// DIコンテナのプロパティを取得する。
        /// </summary>
        public IUnityContainer UnityContainer { get; set; }

        /// <summary>
        /// フォームで利用可能なビジネスロジック定義の定義種別名を取得する。
        /// </summary>
        protected IEnumerable<string> ExecutorNames
        {
            get
            {
                // The manager is resolved from the container on every read and is not cached.
                // Executor reads this property each time it is evaluated.
                var manager = BizLogicManager.GetManager(UnityContainer);
                return manager.ExecutorNames;
            }
        }

        /// <summary>
        /// フォームで利用可能なビジネスロジック定義実行インスタンスを取得する。
        /// </summary>
        protected IBizLogicExecutor Executor
        {
            get
            {
                // The result is null when ExecutorName is not one of the manager's names. That
                // null makes the tree and both lists disabled, and makes IsAllAvailable return
                // false.
                if (!ExecutorNames.Contains(ExecutorName))
                {
                    return null;
                }

                return BizLogicManager.GetExecutor(UnityContainer, ExecutorName);
            }
        }

        /// <summary>
        /// The value is kept only in treeTypes; the form has no backing field of its own.
        /// </summary>
        public System.Reflection.Assembly MainAssembly
        {
            get
            {
                return this.treeTypes.MainAssembly;
            }
            set
            {
                this.treeTypes.MainAssembly = value;
            }
        }

        /// <summary>
        /// <see cref="BizLogicInfoSelectionForm"/>の新しいインスタンスを初期化する。
        /// </summary>
        public BizLogicInfoSelectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームがロードされたタイミングで呼び出されるイベントハンドラ。
        /// </summary>
        private void BizLogicInfoSelectionForm_Load(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // The combobox items are filled first so the executor text set below can match an
            // item. The three text fields are set before the executor so that, when the executor
            // change rebuilds the tree and lists, the Select*ByTextField calls find values to
            // select.
            this.BuildCandidateExecutorNames();

            // ビジネスロジック定義メソッド名を設定
            this.txtMethod.Text = this.MethodName;
            // ビジネスロジック定義名を設定
            this.txtConfigName.Text = this.BizLogicName;
            // ビジネスロジッククラスのテキストボックスを設定
            this.SetTypeTextField(BizLogicType);
            // ビジネスロジック定義種別名を設定
            this.cmbExecutorName.Text = this.ExecutorName;

            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ビジネスロジック定義種別のコンボボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void cmbExecutorName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // ExecutorName must be updated before the rebuilds, because Executor reads it to
            // decide which candidates exist.
            this.ExecutorName = cmbExecutorName.Text;

            // The type tree is rebuilt first. Its SelectTypeByTextField call refreshes
            // BizLogicType, and the definition and method builders read that property next.
            this.BuildCandidateTypes();

            // ビジネスロジック定義名一覧を更新
            this.BuildCandidateConfigurationNames();
            // ビジネスロジック定義メソッド一覧を更新
            this.BuildCandidateMethodNames();

            // IBizLogicCallerに渡す値が適切に設定されているのか制御
            this.btnOK.Enabled = IsAvailableOKButton();

            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ビジネスロジッククラスのツリーの選択値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void treeTypes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // Only a node at TypeNodeLevel whose Tag is a Type updates the text. Selecting a node
            // at any other level leaves the text unchanged. Writing the text raises
            // txtType_TextChanged, which resolves the type and rebuilds the lists.
            var treeNode = e.Node as ExtendedTreeNode;
            if (treeNode.Level == TypeSelectionTreeView.TypeNodeLevel)
            {
                var selectedType = treeNode.Tag as Type;
                if (selectedType != null)
                {
                    // ビジネスロジッククラスのテキストボックスに選択文字列を設定
                    SetTypeTextField(selectedType);
                }
            }

            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// 「ビジネスロジック定義名」リストボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void lstConfigNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // SelectedItem is null after ClearSelected, so clearing the list selection never wipes
            // the typed name. The equality check ends the list-to-text-to-list round trip once
            // both already agree.
            string strItem = lstConfigNames.SelectedItem as string;
            if (strItem != null)
            {
                // ビジネスロジック定義名テキストボックスを選択値に設定する
                if (!string.Equals(strItem, this.txtConfigName.Text))
                {
                    this.txtConfigName.Text = strItem;
                }
            }

            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// 「ビジネスロジックメソッド」リストボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void lstMethods_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // The same round-trip guard applies here as for the definition name list.
            string strItem = lstMethods.SelectedItem as string;
            if (strItem != null)
            {
                // ビジネスロジックメソッドテキストボックスを選択値に設定する
                if (!string.Equals(strItem, this.txtMethod.Text))
                {
                    this.txtMethod.Text = strItem;
                }
            }
            
            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// ビジネスロジッククラステキストボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void txtType_TextChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // The type is resolved from the text before the list builders run, because both
            // builders require the refreshed BizLogicType.
            SelectTypeByTextField();
            this.BuildCandidateConfigurationNames();
            this.BuildCandidateMethodNames();

            // IBizLogicCallerに渡す値が適切に設定されているのか制御
            this.btnOK.Enabled = IsAvailableOKButton();
            
            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// 「ビジネスロジック定義名」テキストボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void txtConfigName_TextChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // No rebuild happens here, because the definition name candidates depend only on the
            // executor and the type.
            SelectConfigNameByTextField();

            // IBizLogicCallerに渡す値が適切に設定されているのか制御
            this.btnOK.Enabled = IsAvailableOKButton();
            
            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// 「ビジネスロジックメソッド」テキストボックスの値が変更された時に呼び出されるイベントハンドラ。
        /// </summary>
        private void txtMethod_TextChanged(object sender, EventArgs e)
        {
            if (_log.IsTraceEnabled)
            {
                _log.TraceFormat("Start [{0}]", System.Reflection.MethodBase.GetCurrentMethod());
            }

            // ビジネスロジックメソッドテキストボックス から ビジネスロジック定義メソッド一覧を選択
            SelectMethodNameByTextField();

            // IBizLogicCallerに渡す値が適切に設定されているのか制御
            this.btnOK.Enabled = IsAvailableOKButton();
            
            if (_log.IsTraceEnabled)
            {_log.TraceFormat("End [{0}]", System.Reflection.MethodBase.GetCurrentMethod());}
        }

        /// <summary>
        /// ビジネスロジッククラステキストボックスからビジネスロジッククラスツリーを選択する。
        /// </summary>
        private void SelectTypeByTextField()
        {
            var textValue = txtType.Text;
            // The text is expected in the "FullName, AssemblyName" form written by
            // SetTypeTextField. BizLogicType follows the text on every change, whatever the
            // resolution returns.
            var type = DesignTimeReflectionUtility.GetTypeForLatestBuild(textValue);
            BizLogicType = type;
            treeTypes.SelectedType = type;
        }

        /// <summary>
        /// ビジネスロジック定義名テキストボックスからビジネスロジック定義名一覧を選択する。
        /// </summary>
        private void SelectConfigNameByTextField()
        {
            var value = txtConfigName.Text;
            // The property takes the typed text even when no list item matches, so a free-typed
            // name is kept.
            BizLogicName = txtConfigName.Text;
            // Items.Contains uses an exact string comparison. For example, typing "foo" when the
            // list holds "Foo" clears the selection instead of selecting "Foo".
            if (lstConfigNames.Items.Contains(value))
            {
                lstConfigNames.SelectedItem = value;
            }
            else
            {
                lstConfigNames.ClearSelected();
            }
        }

        /// <summary>
        /// ビジネスロジックメソッドテキストボックスからビジネスロジック定義メソッド一覧を選択する。
        /// </summary>
        private void SelectMethodNameByTextField()
        {
            var value = txtMethod.Text;
            // As with the definition name, MethodName follows the text whether or not it appears
            // in the list.
            MethodName = value;
            if (lstMethods.Items.Contains(value))
            {
                lstMethods.SelectedItem = value;
            }
            else
            {
                lstMethods.ClearSelected();
            }
        }

        /// <summary>
        /// ビジネスロジッククラスのテキストボックスに選択文字列を設定する。
        /// </summary>
        private void SetTypeTextField(Type type)
        {
            // A null type clears the field. That raises TextChanged, which sets BizLogicType from
            // the empty text.
            if (type == null)
            {
                txtType.Text = "";
                return;
            }
            // For example, a type MyApp.Logic.OrderLogic in assembly MyApp produces
            // "MyApp.Logic.OrderLogic, MyApp". This is the text that SelectTypeByTextField and
            // IsAllAvailable resolve back into a type.
            var textField = type.FullName + ", " + type.Assembly.GetName().Name;
            // The text is only written when it differs. This avoids a redundant TextChanged when
            // the tree selection already matches the text, such as after SelectTypeByTextField
            // sets treeTypes.SelectedType.
            if (!string.Equals(textField, this.txtType.Text))
            {
                this.txtType.Text = textField;
            }
        }

        /// <summary>
        /// ビジネスロジック定義メソッドを実行できるかチェックする。
        /// </summary>
        /// <returns>実行可能ならtrue</returns>
        private bool IsAvailableOKButton()
        {
            // When every field is empty, OK is accepted, so the dialog can return a cleared
            // setting. Otherwise the full combination must be valid.
            if (IsAllEmpty)
            {
                return true;
            }
            if (IsAllAvailable)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 全て空文字ならtrueを返す。
        /// </summary>
        private bool IsAllEmpty
        {
            get
            {
                // The check reads the controls' current text rather than the properties.
                return String.IsNullOrEmpty(cmbExecutorName.Text)
                    && String.IsNullOrEmpty(txtConfigName.Text)
                    && String.IsNullOrEmpty(txtType.Text)
                    && String.IsNullOrEmpty(txtMethod.Text);
            }
        }

        /// <summary>
        /// 全て実行可能ならtrueを返す。
        /// </summary>
        private bool IsAllAvailable
        {
            get
            {
                // The type is resolved again from the text box instead of reading BizLogicType.
                // Both come from the same text.
                var executor = Executor;

                if (executor == null)
                {
                    return false;
                }

                var bizLogicName = this.txtConfigName.Text;
                var bizLogicType = DesignTimeReflectionUtility.GetTypeForLatestBuild(this.txtType.Text);
                var bizLogicMethod = this.txtMethod.Text;

                // When the type is null, the expression short-circuits, so InfoManager is only
                // asked about a resolved type.
                return
                    bizLogicType != null
                    && executor.InfoManager.IsSupportedBizLogicMethod(bizLogicType, bizLogicName, bizLogicMethod);
            }
        }

        /// <summary>
        /// 「OK」ボタン押下時のイベントハンドラ。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // This runs only while btnOK is enabled, which IsAvailableOKButton allows only when
            // all fields are empty or the combination is valid.
            this.DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// 「キャンセル」ボタン押下時のイベントハンドラ。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 「クリア」ボタン押下時のイベントハンドラ。
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Each assignment fires that control's change handler. The empty item added by
            // BuildCandidateExecutorNames gives the combobox an entry to match. Once the handlers
            // have run, IsAllEmpty holds, so OK stays enabled.
            this.cmbExecutorName.Text = string.Empty;
            this.txtConfigName.Text = string.Empty;
            this.txtType.Text = string.Empty;
            this.txtMethod.Text = string.Empty;
        }

        /// <summary>
        /// 定義種別コンボボックスの候補の文字列を構築する。
        /// </summary>
        private void BuildCandidateExecutorNames()
        {
            // The items are cleared so that repeated loads do not accumulate entries.
            this.cmbExecutorName.Items.Clear();

            // 候補のデフォルトは空文字
            this.cmbExecutorName.Items.Add(String.Empty);

            // Blank names from the manager are skipped, so the single empty entry added above is
            // the only blank choice.
            this.ExecutorNames.ForEach(executorName =>
            {
                if (!String.IsNullOrEmpty(executorName))
                {
                    this.cmbExecutorName.Items.Add(executorName);
                }
            });
        }

        /// <summary>
        /// 定義種別の選択情報から、候補にするビジネスロジック型を構築し、ツリー要素を構築する。
        /// </summary>
        private void BuildCandidateTypes()
        {
            // The tree is cleared whatever happens next. With no executor, it stays empty and
            // disabled.
            this.treeTypes.ClearTree();

            var executor = Executor;
            if (executor != null)
            {
                // The filters are set before BuildTree, which applies them. They capture the form,
                // so each type check reads Executor again.
                this.treeTypes.TypeFilter = (type) => IsCandidateBizLogicType(type);
                this.treeTypes.AssemblyFilter = (assemblyName) => IsCandidateAssembly(assemblyName);

                this.treeTypes.BuildTree();

                // Rebuilding the tree drops its selection, so the type named in the text box is
                // selected again.
                SelectTypeByTextField();
                this.treeTypes.Enabled = true;
            }
            else
            {
                this.treeTypes.Enabled = false;
            }
        }

        /// <summary>
        /// ビジネスロジック定義種別から、候補にするビジネスロジック設定名の一覧を構築し、リストボックス要素を構築する。
        /// </summary>
        private void BuildCandidateConfigurationNames()
        {
            // The list is cleared before the executor and type are checked. This way stale names
            // from an earlier type never remain, even in a disabled list.
            this.lstConfigNames.Items.Clear();

            var executor = Executor;
            if ((executor != null) && (BizLogicType != null))
            {
                var allBizLogicNames = executor.InfoManager.GetCandidateBizLogicNames(BizLogicType);
                allBizLogicNames.ForEach(configName =>
                {
                    lstConfigNames.Items.Add(configName);
                });
                // Re-applying the text highlights the matching new item. It also rewrites
                // BizLogicName from the text box.
                SelectConfigNameByTextField();

                lstConfigNames.Enabled = true;
            }
            else
            {
                lstConfigNames.Enabled = false;
            }
        }

        /// <summary>
        /// ビジネスロジック定義種別から、候補にするビジネスロジックメソッド名の一覧を構築し、リストボックス要素を構築する。
        /// </summary>
        private void BuildCandidateMethodNames()
        {
            // As with definition names, the list is emptied first, so a disabled list holds no
            // stale methods.
            this.lstMethods.Items.Clear();

            var executor = Executor;
            if ((executor != null) && (BizLogicType != null))
            {
                var allBizLogicMethodNames =
                    executor.InfoManager.GetCandidateBizLogicMethodNames(BizLogicType);

                allBizLogicMethodNames.ForEach(method =>
                {
                    lstMethods.Items.Add(method);
                });

                // This reselects the typed method among the new candidates and refreshes
                // MethodName from the text.
                SelectMethodNameByTextField();

                lstMethods.Enabled = true;
            }
            else
            {
                lstMethods.Enabled = false;
            }
        }

        /// <summary>
        /// 指定されたアセンブリ名が利用候補になるかどうかを返す。
        /// </summary>
        protected virtual bool IsCandidateAssembly(System.Reflection.AssemblyName assemblyName)
        {
            // Microsoft, Enterprise Library and Ixlazo assemblies are excluded, so only the
            // project's own assemblies supply candidate types.
            return (!assemblyName.IsMicrosoftAssembly())
                && (!assemblyName.IsMicrosoftEnterpriseLibraryAssembly())
                && (!assemblyName.IsIxlazoAssembly());
        }

        /// <summary>
        /// 指定された型が利用候補になるかどうかを返す。
        /// </summary>
        protected virtual bool IsCandidateBizLogicType(Type type)
        {
            // With no executor, no type qualifies. Because this filter runs for every type,
            // Executor and the manager lookup are repeated once per type.
            var executor = Executor;
            if (executor == null)
            {
                return false;
            }
            return executor.InfoManager.IsSupportedBizLogicType(type);
        }
    }
}
