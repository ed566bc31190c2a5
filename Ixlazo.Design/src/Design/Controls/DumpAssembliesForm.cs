/*
 * Shows every assembly loaded in the current AppDomain as one row each, with its full name, hash
 * code and code base, so several loads of the same assembly name stay distinguishable. The
 * constructor creates the controls before filling the list, because rows can only be added once
 * the list view exists.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Ixlazo.Design.Controls
{
    /// <summary>
    /// デザイナのプロセスに読み込まれているアセンブリの一覧を表示するフォームです。
    /// </summary>
    /// <remarks>
    /// 同じ名前のアセンブリ(プロジェクトの複数のビルド)が読み込まれている場合も、
    /// ハッシュコードとコードベースで区別できるように一覧します。
    /// </remarks>
    public class DumpAssembliesForm : Form
    {
        private ListView lvAssemblies;
        private Button btnOK;

        /// <summary>
        /// <see cref="DumpAssembliesForm"/>の新しいインスタンスを初期化し、読み込まれているアセンブリを一覧します。
        /// </summary>
        public DumpAssembliesForm()
        {
            this.InitializeComponent();
            this.BuildAssemblyList();
        }

        /// <summary>
        /// 現在の AppDomain に読み込まれているアセンブリを一覧に追加します。
        /// </summary>
        private void BuildAssemblyList()
        {
            // Clearing first means a repeated call rebuilds the rows instead of appending
            // duplicates.
            this.lvAssemblies.Items.Clear();
            foreach( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
            {
                string codeBase;
                // Assemblies loaded from bytes or built dynamically have no code base.
                try
                {
                    codeBase = assembly.CodeBase;
                }
                catch( NotSupportedException )
                {
                    // The row is still added, with an empty third column.
                    codeBase = string.Empty;
                }

                var item = new ListViewItem( assembly.FullName );
                // Two loads with an equal FullName become separate rows, each showing the hash
                // code of its own Assembly object.
                item.SubItems.Add( assembly.GetHashCode().ToString() );
                item.SubItems.Add( codeBase );
                this.lvAssemblies.Items.Add( item );
            }
        }

        /// <summary>
        /// The three columns line up with the three values each row gets in BuildAssemblyList, and
        /// the OK button, set as accept button, closes a modal dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvAssemblies = new ListView();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lvAssemblies
            // 
            this.lvAssemblies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvAssemblies.Columns.Add( "FullName", 360 );
            this.lvAssemblies.Columns.Add( "HashCode", 80 );
            this.lvAssemblies.Columns.Add( "CodeBase", 300 );
            this.lvAssemblies.FullRowSelect = true;
            this.lvAssemblies.Location = new System.Drawing.Point( 12, 12 );
            this.lvAssemblies.Name = "lvAssemblies";
            this.lvAssemblies.Size = new System.Drawing.Size( 760, 400 );
            this.lvAssemblies.View = View.Details;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point( 697, 424 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.Text = "OK";
            // 
            // DumpAssembliesForm
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size( 784, 459 );
            this.Controls.Add( this.lvAssemblies );
            this.Controls.Add( this.btnOK );
            this.Name = "DumpAssembliesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "読み込まれているアセンブリ";
            this.ResumeLayout( false );
        }
    }
}
