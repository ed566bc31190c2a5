using Ixlazo.TreeModel;

namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Provides methods about a node on the ViewData tree.
    /// This class is used in interception.
    /// </summary>
    public interface IValidatableViewDataTreeNode
    {
        /// <summary>
        /// Gets a node in ViewData Tree.
        /// </summary>
        /// <value>A node in ViewData Tree.</value>
        DataTreeNodeHolder<IValidatableViewDataTreeNode> TreeNodeHolder { get; }
    }
}
