using System.ServiceModel;
using System.Runtime.Serialization;

namespace Ixlazo.ServiceModel
{
    /// <summary>
    /// サーバ側から送信されたエラーメッセージを保持するクラス。
    /// </summary>
    [DataContract(Name = "ErrorMessage", Namespace = "http://ixlazo/")]
    public class IxlazoSoapFaultErrorMessage : IIxlazoSoapFaultErrorMessage
    {
        ///<summary>
        /// エラーIDを取得または設定する。
        ///</summary>
        /// <remarks>
        /// 任意の文字列を入力する。
        /// </remarks>
        [DataMember(Order = 0)]
        public string ErrorId
        {
            get;
            set;
        }

        ///<summary>
        /// エラー引数を取得または設定する。
        ///</summary>
        /// <remarks>
        /// 任意の文字列を入力する。
        /// </remarks>
        [DataMember(Order = 1)]
        public string Arguments
        {
            get;
            set;
        }

        ///<summary>
        /// 出力用メッセージを取得または設定する。
        ///</summary>
        /// <remarks>
        /// 任意の文字列を入力する。
        /// </remarks>
        [DataMember(Order = 2)]
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="IxlazoSoapFaultErrorMessage"/>の既定のインスタンスを初期化する。
        /// </summary>
        public IxlazoSoapFaultErrorMessage()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// エラーID、引数、出力用メッセージを指定して、
        /// <see cref="IxlazoSoapFaultErrorMessage"/>の
        /// 新しいインスタンスを生成する。
        /// </summary>
        /// <param name="errorId">エラーID</param>
        /// <param name="arguments">引数</param>
        /// <param name="message">出力用メッセージ</param>
        public IxlazoSoapFaultErrorMessage(string errorId, string arguments,
            string message)
        {
            this.ErrorId = errorId;
            this.Arguments = arguments;
            this.Message = message;
        }
    }
}
