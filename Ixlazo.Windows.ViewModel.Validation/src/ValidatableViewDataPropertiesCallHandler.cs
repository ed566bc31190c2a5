using System;
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Collections;
using Ixlazo.TreeModel;
using Ixlazo.Windows.ViewModel.Validation.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.ViewModel.Validation
{
    /// <summary>
    /// Provides methods to validate view data property.
    /// This class is used in interception.
    /// </summary>
    /// <remarks>
    /// <para>
    /// interception対象のViewDataプロパティの設定を行う処理時に、バリデートを実行します。
    /// </para>
    /// </remarks>
    /// <seealso cref="ValidatableViewData.Get{T}(string)"/>
    public class ValidatableViewDataPropertiesCallHandler : ICallHandler
    {
        /// <summary>
        /// Gets or sets an execute order.
        /// </summary>
        /// <value>The value of execute order.</value>
        public int Order { get; set; }

        /// <summary>
        /// Invoke the methods of the target viewdata object.
        /// </summary>
        /// <param name="input">The intercepted method invocation.</param>
        /// <param name="getNext">A delegate to get the next interception behavior in the chain.</param>
        /// <returns>The return value from the target method.</returns>
        public virtual IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            // Only a ValidatableViewData target can be validated and linked into the tree, so any
            // other target, including a null one, fails before the call reaches the property.
            ValidatableViewData viewData = input.Target as ValidatableViewData;
            if (viewData == null)
            {
                // Used in the error message when the target is null, since GetType cannot be
                // called on it.
                string objTypeName = "<null>";
                if (input.Target != null)
                {
                    objTypeName = input.Target.GetType().ToString();
                }
                throw new InvalidOperationException(
                    MessageResources.ErrorViewDataInvalidViewData.GetMessage(
                        "Target", typeof(IMethodInvocation), objTypeName, input.MethodBase, typeof(ValidatableViewData)));
            }

            // An empty name means the intercepted member is not a property accessor, and such a
            // call is rejected rather than passed through.
            string propertyName = ReflectionUtility.GetPropertyName(input.MethodBase);
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new InvalidOperationException(
                    MessageResources.ErrorViewDataInvalidInterceptedMember.GetMessage("MethodBase", "property", viewData.GetType(), input.MethodBase));
            }

            // Any accessor that is not a getter is treated as a setter, so its first parameter is
            // taken to be the new value.
            if (ReflectionUtility.IsGetProperty(input.MethodBase))
            {
                return this.InvokeGetProperty(input, getNext, viewData, propertyName);
            }
            else
            {
                return this.InvokeSetProperty(input, getNext, viewData, propertyName);
            }
        }

        #region Get Property

        /// <summary>
        /// Chooses a getter branch by the declared return type. Every branch today only passes the
        /// call on, so the split exists for subclasses to override one kind.
        /// </summary>
        protected virtual IMethodReturn InvokeGetProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ViewDataBase viewData, string propertyName)
        {
            MethodInfo getPropertyMethod = input.MethodBase as MethodInfo;
            Type propertyValueType = getPropertyMethod.ReturnType;
            if (typeof(string) == propertyValueType)
            {
                return this.InvokeGetStringProperty(input, getNext, viewData, propertyName);
            }
            else if (typeof(ValidatableNestedViewData).IsAssignableFrom(propertyValueType))
            {
                return this.InvokeGetNestedDataProperty(input, getNext, viewData, propertyName);
            }
            else if (ReflectionUtility.IsSameIgnoreGenericParameter(
                        propertyValueType, typeof(ValidatableNestedViewDataList<>))
                    || ReflectionUtility.IsSubclassIgnoreGenericParameter(
                        propertyValueType, typeof(ValidatableNestedViewDataList<>)))
            {
                return this.InvokeGetNestedDataListProperty(input, getNext, viewData, propertyName);
            }
            else
            {
                // A getter has no arguments, so the value it returns is checked instead: null and
                // nested data are returned from the nested-data branch, like the setter's argument.
                IMethodReturn result = this.InvokeGetNestedDataProperty(input, getNext, viewData, propertyName);
                object arg = result.ReturnValue;
                if (arg == null || typeof(ValidatableNestedViewData).IsAssignableFrom(arg.GetType()))
                {
                    return result;
                }
                else
                {
                    // Property types other than string, nested data and nested data lists are not
                    // supported on intercepted view data.
                    throw new NotSupportedException(
                        MessageResources.ErrorViewDataInvalidPropertyType.GetMessage(
                            viewData.GetType(), propertyValueType, propertyName));
                }
            }
        }

        protected virtual IMethodReturn InvokeGetStringProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ViewDataBase viewData, string propertyName)
        {
            // get property value.
            IMethodReturn result = getNext()(input, getNext);
            return result;
        }

        protected virtual IMethodReturn InvokeGetNestedDataProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ViewDataBase viewData, string propertyName)
        {
            // get property value.
            IMethodReturn result = getNext()(input, getNext);
            return result;
        }

        protected virtual IMethodReturn InvokeGetNestedDataListProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ViewDataBase viewData, string propertyName)
        {
            // get property value.
            IMethodReturn result = getNext()(input, getNext);
            return result;
        }

        #endregion

        #region Set Property

        /// <summary>
        /// Dispatches on the declared parameter type first. When that type is not recognised, the
        /// runtime value is checked, so a null or nested-data value is still linked into the tree.
        /// </summary>
        protected virtual IMethodReturn InvokeSetProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ValidatableViewData viewData, string propertyName)
        {
            // A setter has exactly one parameter, the value being assigned.
            ParameterInfo param = input.MethodBase.GetParameters()[0];
            Type propertyValueType = param.ParameterType;
            if (typeof(string) == propertyValueType)
            {
                return this.InvokeSetStringProperty(input, getNext, viewData, propertyName);
            }
            else if (typeof(ValidatableNestedViewData).IsAssignableFrom(propertyValueType))
            {
                return this.InvokeSetNestedDataProperty(input, getNext, viewData, propertyName);
            }
            else if (ReflectionUtility.IsSameIgnoreGenericParameter(
                        propertyValueType, typeof(ValidatableNestedViewDataList<>))
                    || ReflectionUtility.IsSubclassIgnoreGenericParameter(
                        propertyValueType, typeof(ValidatableNestedViewDataList<>)))
            {
                return this.InvokeSetNestedDataListProperty(input, getNext, viewData, propertyName);
            }
            else
            {
                object arg = input.Arguments[0];
                // A null value goes to the nested-data branch, so the old child node is unlinked
                // even when the declared type is not recognised.
                if (arg == null || typeof(ValidatableNestedViewData).IsAssignableFrom(arg.GetType()))
                {
                    // The value is cast with "as" in the nested-data setter, so a null value
                    // detaches the property node.
                    return this.InvokeSetNestedDataProperty(input, getNext, viewData, propertyName);
                }
                else
                {
                    throw new NotSupportedException(
                        MessageResources.ErrorViewDataInvalidPropertyType.GetMessage(
                            viewData.GetType(), propertyValueType, propertyName));
                }
            }
        }

        /// <summary>
        /// Sets property at string type and validates the view data.
        /// </summary>
        /// <param name="input">The intercepted method invocation.</param>
        /// <param name="getNext">A delegate to get the next interception behavior in the chain.</param>
        /// <param name="viewData">ValidatableViewData object that contains property.</param>
        /// <param name="propertyName">Target property name.</param>
        /// <returns>The return value from the target method.</returns>
        protected virtual IMethodReturn InvokeSetStringProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ValidatableViewData viewData, string propertyName)
        {
            // set property value.
            IMethodReturn result = getNext()(input, getNext);

            // validate property.
            ValidatableViewDataManager.ValidatePropertyByDefaultRuleset(viewData, propertyName);

            // report to parent, if exist.
            viewData.ReportPropertyChanged(propertyName);

            // Validation runs only after the next handler has stored the value, because the rule
            // reads the new property value. Reporting comes after validation so the parent sees
            // the updated errors.
            return result;
        }

        /// <summary>
        /// Sets property at nested viewdata and builds the view data tree.
        /// </summary>
        /// <param name="input">The intercepted method invocation.</param>
        /// <param name="getNext">A delegate to get the next interception behavior in the chain.</param>
        /// <param name="viewData">ValidatableViewData object that contains property.</param>
        /// <param name="propertyName">Target property name.</param>
        /// <returns>The return value from the target method.</returns>
        protected virtual IMethodReturn InvokeSetNestedDataProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ValidatableViewData viewData, string propertyName)
        {
            // get the value of setting property.
            ValidatableNestedViewData propertyValue = input.Arguments[0] as ValidatableNestedViewData;

            // set property value.
            IMethodReturn result = getNext()(input, getNext);
            // The argument is read before the call and the tree is relinked only after the value
            // is stored. If the setter throws, the tree keeps its old node.
            this.BuildDataTree(viewData, propertyName, propertyValue);

            // report to parent, if exist.
            viewData.ReportPropertyChanged(propertyName);

            return result;
        }

        /// <summary>
        /// Sets property at nested viewdata list and builds the view data tree.
        /// </summary>
        /// <param name="input">The intercepted method invocation.</param>
        /// <param name="getNext">A delegate to get the next interception behavior in the chain.</param>
        /// <param name="viewData">ValidatableViewData object that contains property.</param>
        /// <param name="propertyName">Target property name.</param>
        /// <returns>The return value from the target method.</returns>
        protected virtual IMethodReturn InvokeSetNestedDataListProperty(
            IMethodInvocation input, GetNextHandlerDelegate getNext, ValidatableViewData viewData, string propertyName)
        {
            // get the value of setting property.
            IValidatableViewDataTreeNode propertyValue = input.Arguments[0] as IValidatableViewDataTreeNode;

            // set property value.
            IMethodReturn result = getNext()(input, getNext);
            // A list value that does not implement IValidatableViewDataTreeNode becomes null here,
            // and BuildDataTree then clears the node for this property.
            this.BuildDataTree(viewData, propertyName, propertyValue);

            // report to parent, if exist.
            viewData.ReportPropertyChanged(propertyName);

            return result;
        }

        #endregion

        /// <summary>
        /// Builds ViewData tree.
        /// </summary>
        /// <param name="viewData">The parent ViewData object that contains property.</param>
        /// <param name="propertyName">Target property name.</param>
        /// <param name="propertyValue">Target property value.</param>
        protected virtual void BuildDataTree(
            IValidatableViewDataTreeNode viewData,
            string propertyName, IValidatableViewDataTreeNode propertyValue)
        {
            // A null value clears the property's slot in the parent node. Otherwise the child's
            // holder is attached under the property name, and this is what lets its errors reach
            // the top object.
            DataTreeNodeHolder<IValidatableViewDataTreeNode> propertyNode = null;
            if (propertyValue != null)
            {
                propertyNode = propertyValue.TreeNodeHolder;
            }
            viewData.TreeNodeHolder.SetPropertyNode(propertyName, propertyNode);
        }
    }
}
