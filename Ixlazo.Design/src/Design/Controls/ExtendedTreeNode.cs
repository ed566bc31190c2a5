/*
 * Adapts a WinForms TreeNode to the generic ITreeNode interface, exposing parent, children and
 * name through explicit implementations.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Ixlazo.TreeModel;

namespace Ixlazo.Design.Controls
{
    /// <summary>TreeNode を拡張し、 ITreeNode&lt;ExtendedTreeNode&gt;を実装したクラスです。</summary>
    [Serializable]
    public class ExtendedTreeNode : TreeNode, ITreeNode<ExtendedTreeNode>
    {
        public ExtendedTreeNode()
        {
        }

        /// <summary>
        /// Deserialization constructor for this serializable TreeNode subclass; it passes the data
        /// straight to TreeNode.
        /// </summary>
        protected ExtendedTreeNode( SerializationInfo serializationInfo, StreamingContext context )
            : base( serializationInfo, context )
        {
        }

        ExtendedTreeNode ITreeNode<ExtendedTreeNode>.Parent
        {
            // Null for a root node, or when the parent is a plain TreeNode.
            get { return Parent as ExtendedTreeNode; }
        }

        IEnumerable<ExtendedTreeNode> ITreeNode<ExtendedTreeNode>.Nodes
        {
            get
            {
                foreach( TreeNode node in this.Nodes )
                {
                    // A child that is not an ExtendedTreeNode comes back as null rather than being
                    // skipped.
                    yield return node as ExtendedTreeNode;
                }
            }
        }

        string ITreeNode<ExtendedTreeNode>.Name
        {
            get { return Name; }
        }
    }
}
