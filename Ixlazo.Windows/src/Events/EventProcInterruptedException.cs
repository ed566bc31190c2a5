using System;
namespace Ixlazo.Windows.Forms.Events
{
    /// <summary>
    /// オブジェクトの初期化処理を継続することができない場合にスローされる例外です。
    /// </summary>
    /// <seealso cref="InitialDependObject.ForInitializating">オブジェクトの初期化を実装するフックポイント
    /// (<see cref="InitialDependObject.ForInitializating"/> イベント) </seealso>
    [Serializable]
    public class EventProcInterruptedException : Exception
    {
        /// <summary>
        /// <see cref="EventProcInterruptedException"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public EventProcInterruptedException()
        {
            // 処理なし
        }

        /// <summary>
        /// 指定したエラーメッセージを使用して
        /// <see cref="EventProcInterruptedException"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因を説明するエラーメッセージ。</param>
        public EventProcInterruptedException(string message)
            : base(message)
        {
            // 処理なし
        }

        /// <summary>
        /// 指定したエラーメッセージ、および指定した原因である内部例外への参照を
        /// 使用して<see cref="EventProcInterruptedException"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因を説明するエラーメッセージ。</param>
        /// <param name="inner">
        /// 現在の例外の原因である例外。
        /// 内部例外が指定されていない場合は、null 参照 (Visual Basic の場合は
        /// Nothing) を指定してください。
        /// </param>
        public EventProcInterruptedException(string message, Exception inner)
            : base(message, inner)
        {
            // 処理なし
        }

        /// <summary>
        /// シリアライズされたデータを使用して
        /// <see cref="EventProcInterruptedException"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化済みオブジェクト データを保持している
        /// <see cref="System.Runtime.Serialization.SerializationInfo" /> 。</param>
        /// <param name="context"><paramref name="info"/> についてのコンテキスト情報を格納している
        /// <see cref="System.Runtime.Serialization.StreamingContext" /> 。</param>
        protected EventProcInterruptedException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // 処理なし
        }
    }
}
