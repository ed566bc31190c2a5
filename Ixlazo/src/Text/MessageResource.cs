using Ixlazo.Utilities;

namespace Ixlazo.Text
{
    /// <summary>
    /// メッセージIDで識別される1件のメッセージを表すクラスです。
    /// </summary>
    public class MessageResource
    {
        /// <summary>
        /// メッセージを管理する <see cref="MessageResourceManager"/>。
        /// </summary>
        private readonly MessageResourceManager _manager;

        /// <summary>
        /// メッセージID。
        /// </summary>
        private readonly string _messageId;

        /// <summary>
        /// <see cref="MessageResource"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="manager">メッセージを管理する <see cref="MessageResourceManager"/>。</param>
        /// <param name="messageId">メッセージID。</param>
        internal MessageResource(MessageResourceManager manager, string messageId)
        {
            _manager = manager;
            _messageId = messageId;
        }

        /// <summary>
        /// 書式化する前のメッセージ (リソースに格納された文字列) を取得します。
        /// </summary>
        public string MessageTemplate
        {
            get { return _manager.ResourceManager.GetString(_messageId, _manager.Culture); }
        }

        /// <summary>
        /// 引数で書式化したメッセージを取得します。
        /// </summary>
        /// <param name="args">メッセージの書式項目に埋め込む値。書式項目の数と一致しなくても構いません。</param>
        /// <returns>書式化したメッセージ。</returns>
        public string GetMessage(params object[] args)
        {
            return MessageFormatUtility.Format(_manager.Culture, MessageTemplate, args);
        }
    }
}
