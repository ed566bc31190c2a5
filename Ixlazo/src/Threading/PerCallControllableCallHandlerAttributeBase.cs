/*
 * Attribute base that carries an optional ThrowOnSpecialError setting for handlers derived from
 * PerCallControllableCallHandlerBase. The nullable field tells an unset value apart from false.
 * The getter reports true when the value is unset, but SetupProperties copies it only when it was
 * assigned, leaving the handler's own setting otherwise.
 */
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.Unity;

namespace Ixlazo.Threading
{
    /// <summary>
    /// メソッドごとの呼出しを制御することのできるコールハンドラの属性クラス。
    /// </summary>
    public abstract class PerCallControllableCallHandlerAttributeBase : CallHandlerAttributeBase
    {
        private bool? _throwOnSpecialError;

        /// <summary>
        /// メソッド実行不可能な特別なエラー（キャンセルやタイムアウトなど）
        /// が発生した場合に、例外をスローさせるかどうかを取得または設定する。
        /// </summary>
        public bool ThrowOnSpecialError
        {
            get
            {
                return _throwOnSpecialError ?? true;
            }
            set
            {
                _throwOnSpecialError = value;
            }
        }

        /// <summary>
        /// 属性の情報をハンドラのインスタンスへセットする。
        /// </summary>
        /// <param name="handler">ハンドラ</param>
        protected override void SetupProperties(ICallHandler handler)
        {
            PerCallControllableCallHandlerBase controllableHandler =
                handler as PerCallControllableCallHandlerBase;

            if (_throwOnSpecialError.HasValue)
            {
                controllableHandler.ThrowOnSpecialError = _throwOnSpecialError;
            }
        }
    }
}
