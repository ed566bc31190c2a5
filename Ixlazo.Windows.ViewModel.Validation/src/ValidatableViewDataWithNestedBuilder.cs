/*
 * Creates view data through the base builder and then fills in any nested view data or nested list
 * properties that are still null. Nested view data is created by calling CreateViewData(Type)
 * again, so each new level is filled the same way. List properties get a plain Activator instance.
 * Values are assigned through the property setters, which link them into the tree.
 */
using System;
using System.Reflection;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] ビューデータを生成し、値が null のネストしたビューデータとそのリストのプロパティも生成して設定します。
    /// </summary>
    /// <remarks>
    /// ネストしたビューデータもコンテナから生成するため、生成したビューデータのツリー全体で検証が行われます。
    /// </remarks>
    public class ValidatableViewDataWithNestedBuilder : ValidatableViewDataBuilder, IValidatableViewDataBuilder {
        /// <summary>
        /// ビューデータとネストしたビューデータを生成します。
        /// </summary>
        /// <typeparam name="T">ビューデータの型</typeparam>
        /// <returns>生成したビューデータ</returns>
        public new T CreateViewData<T>() where T : ValidatableViewData {
            // The base builder runs first, so values set during construction are kept; only slots
            // still null afterwards are filled.
            T viewData = base.CreateViewData<T>();
            this.CreateNestedViewData(viewData);
            return viewData;
        }

        /// <summary>
        /// ビューデータとネストしたビューデータを生成します。
        /// </summary>
        /// <param name="viewDataType">ビューデータの型</param>
        /// <returns>生成したビューデータ</returns>
        public new ValidatableViewData CreateViewData(Type viewDataType) {
            var viewData = base.CreateViewData(viewDataType);
            this.CreateNestedViewData(viewData);
            return viewData;
        }

        /// <summary>
        /// 値が null のネストしたビューデータとそのリストのプロパティに、新しいインスタンスを設定します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        protected virtual void CreateNestedViewData(ValidatableViewData viewData) {
            var viewDataType = ValidatableViewDataUtility.GetViewDataType(viewData);
            foreach (var property in viewDataType.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                var propertyType = property.PropertyType;
                // A property typed as ValidatableNestedViewData or any derived type counts as
                // nested, including properties declared on base classes.
                var isNested = typeof(ValidatableNestedViewData).IsAssignableFrom(propertyType);
                // A list counts when its type is ValidatableNestedViewDataList<> with any element
                // type, or a subclass of it. Such a type needs a public parameterless constructor
                // for Activator.CreateInstance.
                var isList = ReflectionUtility.IsSameIgnoreGenericParameter(propertyType, typeof(ValidatableNestedViewDataList<>))
                    || ReflectionUtility.IsSubclassIgnoreGenericParameter(propertyType, typeof(ValidatableNestedViewDataList<>));
                // Short-circuiting means the getter runs only for readable, writable, non-indexed
                // nested or list properties. Any property that already holds a value is left as it
                // is.
                if ((!isNested && !isList) || !property.CanRead || !property.CanWrite
                    || property.GetIndexParameters().Length != 0 || property.GetValue(viewData, null) != null) {
                    continue;
                }
                // Setting through the intercepted setter links the new value into the view data tree.
                property.SetValue(viewData, isNested ? this.CreateViewData(propertyType) : Activator.CreateInstance(propertyType), null);
            }
        }
    }
}
