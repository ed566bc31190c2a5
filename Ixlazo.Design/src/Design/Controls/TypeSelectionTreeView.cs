/*
 * Tree view for picking a type, laid out as assemblies, their namespaces, and the types in each
 * namespace, under two fixed roots. BuildTree recreates the roots and fully builds the main
 * assembly under the first root. Under the second it adds one name-only node, with a placeholder
 * child, for each referenced assembly. Such a node keeps an AssemblyName tag until BeforeExpand or
 * SelectType loads the assembly, swaps the tag for the Assembly and builds its namespaces. Every
 * type node is recorded in a dictionary keyed by Type, which TryGetTypeNode searches when
 * selecting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Ixlazo.ComponentModel;
using Ixlazo.Collections;
using Ixlazo.TreeModel;

namespace Ixlazo.Design.Controls
{
   /// <summary>
    /// 型を選択するためのツリービューです。
    /// </summary>
    public class TypeSelectionTreeView : TreeView
    {
        /// <summary>
        /// アセンブリを示すノードのレベルを表します。
        /// </summary>
        public const int AssemblyNodeLevel = 1;

        /// <summary>
        /// ネームスペースを示すノードのレベルを表します。
        /// </summary>
        public const int NamespaceNodeLevel = 2;

        /// <summary>
        /// 型を示すノードのレベルを表します。
        /// </summary>
        public const int TypeNodeLevel = 3;

        /// <summary>
        /// Backing field. The setter selects the matching node immediately. BuildTree selects it
        /// again after a rebuild, because a type set before its node exists leaves the selection
        /// empty.
        /// </summary>
        private Type _selectedType;
        
        /// <summary>
        /// 選択する型を設定または取得します。
        /// </summary>
        [DefaultValue(null)]
        public Type SelectedType
        {
            get { return _selectedType; }
            set
            {
                _selectedType = value;
                this.SelectType(value);
            }
        }

        /// <summary>
        /// Holds an entry for each type that got a node. BuildNamespaceTreeNodes fills it and
        /// ClearTree empties it, so it covers only assemblies built since the last clear.
        /// </summary>
        private Dictionary<Type, ExtendedTreeNode> _typeNodesMapping = new Dictionary<Type, ExtendedTreeNode>();

        /// <summary>
        /// プロジェクトのメインアセンブリを設定または取得します。
        /// </summary>
        [DefaultValue(null)]
        public Assembly MainAssembly
        {
            // When this is null, BuildTree leaves only the two empty root nodes.
            get;
            set;
        }

        /// <summary>
        /// 検索の対象とするアセンブリをフィルタリングする条件を設定または取得します。
        /// これがnullの場合、フィルタリングは行われません。
        /// </summary>
        [DefaultValue(null)]
        public Predicate<AssemblyName> AssemblyFilter { get; set; }

        /// <summary>
        /// 検索の対象とする型をフィルタリングする条件を設定または取得します。
        /// これがnullの場合、フィルタリングは行われません。
        /// </summary>
        [DefaultValue(null)]        
        public Predicate<Type> TypeFilter { get; set; }

        /// <summary>
        /// <see cref="Ixlazo.Design.Controls.TypeSelectionTreeView"/>の新しいインスタンスを初期化します。
        /// </summary>
        public TypeSelectionTreeView()
        {
            // InitializeComponent hooks up the BeforeExpand handler that loads referenced
            // assemblies on demand.
            this.InitializeComponent();
        }

        /// <summary>
        /// <see cref="Ixlazo.Design.Controls.TypeSelectionTreeView"/>が内部で保持しているツリーをクリアします。
        /// ルートノードとなるノードなどは残ります。
        /// </summary>
        public void ClearTree()
        {
            // The roots are recreated and the mapping is emptied. Together these drop every node
            // and type entry built so far.
            this.BuildDefaultTreeNodes();
            this._typeNodesMapping.Clear();
        }

        /// <summary>
        /// プロジェクトが参照している各アセンブリを含んだツリーを構築します。
        /// </summary>
        public void BuildTree()
        {
            // Starts from empty roots and an empty mapping, so repeated calls do not pile up
            // nodes.
            this.ClearTree();

            if (this.MainAssembly == null)
            {
                return;
            }

            // The project root gets the main assembly fully built. The referenced root only gets
            // name nodes, which load when expanded.
            this.BuildAssemblyTreeNode(this.CurrentProjectRootTreeNode, this.MainAssembly);
            this.BuildReferencedAssembliesTreeNodes(this.ReferencedAssembliesRootTreeNode, this.MainAssembly);

            // The type may have been set before any nodes existed, so it is selected again now
            // that they do.
            if (this.SelectedType != null)
            {
                this.SelectType(this.SelectedType);
            }
        }

        /// <summary>
        /// 指定される<see cref="Type"/>を選択状態にします。
        /// </summary>
        /// <param name="type">選択する<see cref="Type"/>を設定します。</param>
        protected virtual void SelectType(Type type)
        {
            // A null type clears the selection.
            if (type == null)
            {
                this.SelectedNode = null;
                return;
            }

            // Only the referenced-assemblies root is searched. For a type of the main assembly
            // nameNode is null, and its node must already be in the mapping from BuildTree.
            var nameNode = this.SearchAssemblyNameNode(type.Assembly.GetName());
            if (nameNode != null)
            {
                // Loading the name node here registers its types in the mapping. The lookup below
                // can then find the node even if the user never opened that assembly.
                this.ExpandAssemblyNameNode(nameNode);
            }

            var typeNode = this.TryGetTypeNode(type);
            if (typeNode != null)
            {
                typeNode.Expand();
            }

            // When no node matches, SelectedNode becomes null and any earlier selection is
            // cleared.
            this.SelectedNode = typeNode;
        }

        /// <summary>
        /// この<see cref="Ixlazo.Design.Controls.TypeSelectionTreeView"/>の持つ<see cref="TreeNode"/>の初期化を行います。
        /// </summary>
        protected virtual void BuildDefaultTreeNodes()
        {
            // The two roots are added in a fixed order, because CurrentProjectRootTreeNode and
            // ReferencedAssembliesRootTreeNode read them by index 0 and 1.
            this.Nodes.Clear();
            var currentProjectNode = new ExtendedTreeNode
            {
                Text = "現在のプロジェクト"
            };
            currentProjectNode.Expand();
            this.Nodes.AddRange(new ExtendedTreeNode[]
            {
                currentProjectNode,
                new ExtendedTreeNode
                {
                    Text = "参照しているアセンブリ"
                }
            });
        }

        /// <summary>
        /// この<see cref="Ixlazo.Design.Controls.TypeSelectionTreeView"/>の持つ
        /// メインアセンブリのアセンブリ情報を示すルートである<see cref="TreeNode"/>を取得します。
        /// </summary>
        protected virtual ExtendedTreeNode CurrentProjectRootTreeNode
        {
            get
            {
                // Null until BuildDefaultTreeNodes has run.
                if (this.Nodes.Count < 1) { return null; }
                return this.Nodes[0] as ExtendedTreeNode;
            }
        }
        
        /// <summary>
        /// この<see cref="Ixlazo.Design.Controls.TypeSelectionTreeView"/>の持つ
        /// メインアセンブリの参照するアセンブリ情報を示すルートである<see cref="TreeNode"/>を取得します。
        /// </summary>
        protected virtual ExtendedTreeNode ReferencedAssembliesRootTreeNode
        {
            get
            {
                if (this.Nodes.Count < 2) { return null; }
                return this.Nodes[1] as ExtendedTreeNode;
            }
        }

        /// <summary>
        /// 現在のプロジェクトのアセンブリを含んだツリーを構築します。
        /// </summary>
        /// <param name="rootNode">ツリーの根です。</param>
        /// <param name="assembly">構築するアセンブリです。</param>
        protected virtual void BuildAssemblyTreeNode(ExtendedTreeNode rootNode, Assembly assembly)
        {
            // The node is tagged with the Assembly rather than an AssemblyName, so a later
            // BeforeExpand leaves its children as built.
            var assemblyNameNode = new ExtendedTreeNode
            {
                Text = assembly.GetName().Name,
                Tag = assembly,
            };
            rootNode.Nodes.Add(assemblyNameNode);

            this.BuildNamespaceTreeNodes(assemblyNameNode, assembly);
        }

        /// <summary>
        /// 参照アセンブリを含んだツリーを構築します。
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="assembly"></param>
        protected virtual void BuildReferencedAssembliesTreeNodes(ExtendedTreeNode rootNode, Assembly assembly)
        {
            // Lists only the direct references of the given assembly. They are taken in the order
            // Sort gives by name, and each must pass IsTargetAssembly.
            var assemblyNames = assembly.GetReferencedAssemblies();
            foreach (var assemblyName in
                    assemblyNames.Sort(a => a.Name))
            {
                if (this.IsTargetAssembly(assemblyName) == false) { continue; }
                var assemblyNameNode = new ExtendedTreeNode
                {
                    Text = assemblyName.Name,
                    Tag = assemblyName
                };
                rootNode.Nodes.Add(assemblyNameNode);

                // An empty child makes the node show as expandable. BuildNamespaceTreeNodes
                // removes it once the assembly is loaded.
                var waitNode = new ExtendedTreeNode();
                assemblyNameNode.Nodes.Add(waitNode);
            }
        }

        /// <summary>
        /// 指定されたアセンブリに含まれるネームスペースを含んだツリーを構築します。
        /// </summary>
        /// <param name="assemblyNode"></param>
        /// <param name="assembly"></param>
        protected virtual void BuildNamespaceTreeNodes(ExtendedTreeNode assemblyNode, Assembly assembly)
        {
            // 不要になったツリーを削除
            assemblyNode.Nodes.Clear();

            // Types are grouped by namespace. Both the groups and the types within each are
            // visited in the order Sort gives by name.
            var namespaceNameAndTypes = assembly.GetTypes().GroupBy(t => t.Namespace);
            foreach (var namespaceNameAndType in
                    namespaceNameAndTypes.Sort(g => g.Key))
            {
                var namespaceName = namespaceNameAndType.Key;

                var namespaceNode = new ExtendedTreeNode
                {
                    Text = namespaceName,
                };
                namespaceNode.Nodes.Clear();

                foreach (var type in
                        namespaceNameAndType.Values.Sort(t => t.Name))
                {
                    // A type rejected by TypeFilter gets neither a node nor a mapping entry.
                    if (this.IsTargetType(type) == false) { continue; }
                    var typeNode = new ExtendedTreeNode
                    {
                        Text = type.Name,
                        Tag = type,
                    };
                    namespaceNode.Nodes.Add(typeNode);

                    // Registers the node so SelectType can find it later without walking the tree.
                    this._typeNodesMapping.Add(type, typeNode);
                }

                // A namespace whose types were all filtered out is not added, so the tree never
                // shows an empty namespace.
                if (namespaceNode.Nodes.Count != 0)
                {
                    assemblyNode.Nodes.Add(namespaceNode);
                }
            }
        }
        
        /// <summary>
        /// アセンブリ名のみ読み込んであるノードを展開します。
        /// </summary>
        /// <param name="assemblyNameNode">展開するノードです。</param>
        protected virtual void ExpandAssemblyNameNode(ExtendedTreeNode assemblyNameNode)
        {
            // NameのTagで実行する。
            AssemblyName an = assemblyNameNode.Tag as AssemblyName;
            // Only a node still tagged with an AssemblyName is loaded. After the first load the
            // tag is the Assembly, so later expansions return here and keep the children already
            // built.
            if (an == null) { return; }

            // If the name cannot be resolved, GetAssembly throws before the tag is swapped, and
            // the placeholder child stays in place.
            var assembly = this.GetAssembly(an);
            ExtendedTreeNode node = assemblyNameNode;
            node.Tag = assembly;
            this.BuildNamespaceTreeNodes(node, assembly);
        }

        /// <summary>
        /// 指定された名前の<see cref="Assembly"/>を取得します。
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        protected virtual Assembly GetAssembly(AssemblyName assemblyName)
        {
            // Resolves the name through DesignTimeReflectionUtility. A null result becomes an
            // InvalidOperationException naming the assembly's full name.
            var assembly =
                DesignTimeReflectionUtility.GetAssemblyForLatestBuild(assemblyName);
            if (assembly == null)
            {
                var msg = new Text.MessageBuilder();
                msg.SetMainMessage("アセンブリ[{0}]がロードされていません。", assemblyName.FullName);
                throw new InvalidOperationException(msg.ToString());
            }
            return assembly;
        }

        /// <summary>
        /// 指定された<see cref="AssemblyName"/>検索の対象にするかどうかを判定します。
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        protected virtual bool IsTargetAssembly(AssemblyName assemblyName)
        {
            var filter = this.AssemblyFilter;
            // A null filter accepts every assembly.
            return filter == null || filter(assemblyName);
        }

        /// <summary>
        /// 指定された<see cref="Type"/>検索の対象にするかどうかを判定します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected virtual bool IsTargetType(Type type)
        {
            var filter = this.TypeFilter;
            // A null filter accepts every type.
            return filter == null || filter(type);
        }

        /// <summary>
        /// 指定される<see cref="Type"/>から<see cref="ExtendedTreeNode"/>を取得を取得します。
        /// 存在しない場合はnullを返します。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected virtual ExtendedTreeNode TryGetTypeNode(Type type)
        {
            ExtendedTreeNode node;
            // An exact Type match is tried first. Failing that, the first key with the same
            // FullName is used, which finds the node when the given Type object comes from a
            // separate load of the same assembly.
            if (this._typeNodesMapping.TryGetValue(type, out node) == false)
            {
                var key = this._typeNodesMapping.Keys.
                    FirstOrDefault(t => string.Equals(type.FullName, t.FullName));
                if (key != null)
                {
                    if (this._typeNodesMapping.TryGetValue(key, out node) == false) { node = null; }
                }
                else
                {
                    node = null;
                }
            }
            return node;
        }

        /// <summary>
        /// 指定される<see cref="AssemblyName"/>から<see cref="ExtendedTreeNode"/>を検索して返します。
        /// 存在しない場合はnullを返します。
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        protected virtual ExtendedTreeNode SearchAssemblyNameNode(AssemblyName assemblyName)
        {
            // 参照しているアセンブリの中にある
            ExtendedTreeNode refsRoot = this.ReferencedAssembliesRootTreeNode;
            // Null when the default roots have not been built yet.
            if (refsRoot == null) { return null; }
            // Walks every descendant of the referenced root and returns the first node whose
            // AssemblyName tag matches by DesignTimeUtility.EqualsAssembly. A loaded node carries
            // an Assembly tag and is skipped, so later selections of its types rely on the mapping
            // alone.
            return refsRoot.Find(TreeNodeWalkers.WalkDescendantsCurrentToLeaf,
                node => {
                    var an = node.Tag as AssemblyName;
                    return an != null &&
                        DesignTimeUtility.EqualsAssembly(an, assemblyName);
                });
        }

        private void TypeSelectionTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // TreeNode levels count from zero at the roots, so level 1 is an assembly node.
            // Expanding a namespace or type node does nothing here.
            var node = e.Node as ExtendedTreeNode;

            // アセンブリの情報を持つノードが展開されるなら
            if (node.Level == AssemblyNodeLevel)
            {
                // アセンブリの名前から展開できるようにする
                this.ExpandAssemblyNameNode(node);
            }
        }

        #region 以下Visual Studioで生成されたコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, if one was created, before the base tree view
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TypeSelectionTreeView
            // 
            this.HideSelection = false;
            this.LineColor = Color.Black;
            this.BeforeExpand += new TreeViewCancelEventHandler(this.TypeSelectionTreeView_BeforeExpand);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
