using System;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Ixlazo.Unity;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面IDからフォームを生成するクラスです。
    /// 画面IDの名前でコンテナに登録されたフォームの型 (<see cref="FormForwardExtension"/>が
    /// <see cref="ScreenIdAttribute"/>から登録します) のインスタンスを生成します。
    /// </summary>
    public class FormFactory : IFormFactory
    {
        /// <summary>
        /// Unity コンテナを取得または設定します。
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }

        /// <summary>
        /// 画面IDに対応するフォームを生成します。
        /// </summary>
        /// <param name="screenId">画面ID。</param>
        /// <returns>生成されたフォーム。</returns>
        /// <exception cref="InvalidOperationException">画面IDに対応するフォームの型が登録されていない場合。</exception>
        public Form CreateForm(string screenId)
        {
            // 未登録の画面IDは、コンテナの解決失敗 (ErrorUnityInstantiationFailed) になる。
            Type formType = UnityContainerUtility.Resolve<Type>(Container, screenId);
            return (Form)Activator.CreateInstance(formType);
        }
    }
}
