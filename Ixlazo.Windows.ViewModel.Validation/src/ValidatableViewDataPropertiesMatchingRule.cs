/*
 * Decides which intercepted methods trigger view data validation. Only methods that
 * ReflectionUtility.GetPropertyName maps to a property name match, and only when they are declared
 * in application classes derived from ValidatableViewData.
 */
using System.Reflection;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] 検証を行うビューデータのプロパティのアクセサを選択します。
    /// </summary>
    /// <remarks>
    /// <see cref="ValidatableRootViewData"/>や<see cref="ValidatableNestedViewData"/>を継承したアプリケーションのクラスで
    /// 宣言されたプロパティだけが対象です。基底クラスのメンバ (<see cref="ValidatableViewData.HasError"/>など) は対象外です。
    /// </remarks>
    public class ValidatableViewDataPropertiesMatchingRule : IMatchingRule {
        /// <summary>
        /// メンバが検証の対象かどうかを返します。
        /// </summary>
        /// <param name="member">インターセプトされるメンバ</param>
        /// <returns>対象の場合はtrue、それ以外はfalse。</returns>
        public bool Matches(MethodBase member) {
            ArgumentChecker.CheckNotNull("member", member);
            var declaringType = member.DeclaringType;
            // Checks the declaring type, not the runtime type, so inherited base members drop out.
            // HasError, declared on ValidatableViewData, fails IsSubclassOf because a type is not
            // its own subclass.
            return declaringType.IsSubclassOf(typeof(ValidatableViewData))
                && declaringType != typeof(ValidatableRootViewData)
                && declaringType != typeof(ValidatableNestedViewData)
                && !string.IsNullOrEmpty(ReflectionUtility.GetPropertyName(member));
        }
    }
}
