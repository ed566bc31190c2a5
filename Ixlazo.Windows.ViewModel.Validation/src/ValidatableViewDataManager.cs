/*
 * Serves as the static entry point for creating and validating view data. It resolves an instance
 * of itself from a Unity container and uses that instance's injected Validator and Builder. The
 * overloads that take a view data or type find the container by the name of the type's assembly,
 * so each assembly's view data uses that assembly's application container. A failed resolve is
 * rethrown as an InvalidOperationException that keeps the original exception as its inner one.
 */
using System;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;
using Ixlazo.Windows.ViewModel.Validation.Properties;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] 入力チェック機能を備えたビューデータの生成と検証の窓口です。
    /// </summary>
    /// <remarks>
    /// <see cref="ValidatableViewDataExtension"/>がコンテナに登録します。
    /// 静的メソッドは、ビューデータの型のアセンブリのアプリケーションコンテナから、このクラスのインスタンスを取得して使用します。
    /// </remarks>
    public class ValidatableViewDataManager {
        /// <summary>
        /// ビューデータの検証クラスを取得、または設定します。
        /// </summary>
        [Dependency]
        public IValidatableViewDataValidator Validator { get; set; }

        /// <summary>
        /// ビューデータの生成クラスを取得、または設定します。
        /// </summary>
        [Dependency]
        public IValidatableViewDataBuilder Builder { get; set; }

        /// <summary>
        /// コンテナからインスタンスを取得します。
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <returns>インスタンス</returns>
        /// <exception cref="InvalidOperationException">コンテナに<see cref="ValidatableViewDataExtension"/>が設定されていません。</exception>
        public static ValidatableViewDataManager GetManager(IUnityContainer container) {
            ArgumentChecker.CheckNotNull("container", container);
            try {
                // Resolving through the container, rather than calling new, is what fills the
                // [Dependency] Validator and Builder properties.
                return container.Resolve<ValidatableViewDataManager>();
            } catch (ResolutionFailedException e) {
                throw new InvalidOperationException(MessageResources.ErrorViewDataExtensionSetupFailed.GetMessage(), e);
            }
        }

        /// <summary>
        /// ビューデータの型のアセンブリのアプリケーションコンテナから、インスタンスを取得します。
        /// </summary>
        internal static ValidatableViewDataManager GetManager(ValidatableViewData viewData) {
            return GetManager(ValidatableViewDataUtility.GetViewDataType(viewData));
        }

        private static ValidatableViewDataManager GetManager(Type viewDataType) {
            // The lookup is keyed by assembly name, so view data types from different assemblies
            // can get different managers and validators.
            return GetManager(UnityManager.GetApplicationContainer(viewDataType.Assembly.GetName()));
        }

        /// <summary>
        /// ビューデータをコンテナから生成します。
        /// </summary>
        /// <typeparam name="T">ビューデータの型</typeparam>
        /// <returns>生成したビューデータ</returns>
        public static T CreateViewData<T>() where T : ValidatableViewData {
            // The builder creates T instead of new T(). Per the ValidatableViewData remarks, only
            // instances made through the container this way are validated when their virtual
            // properties are set.
            return GetManager(typeof(T)).Builder.CreateViewData<T>();
        }

        /// <summary>
        /// 既定のルールセットで、ビューデータのプロパティを検証します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <param name="propertyName">プロパティ名</param>
        public static void ValidatePropertyByDefaultRuleset(ValidatableViewData viewData, string propertyName) {
            // Checked here because finding the manager needs the view data's type.
            ArgumentChecker.CheckNotNull("viewData", viewData);
            GetManager(viewData).Validator.ValidatePropertyByDefaultRuleset(viewData, propertyName);
        }
    }
}
