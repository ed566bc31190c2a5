using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Ixlazo.Text
{
    /// <summary>
    /// リソースクラスに格納されたメッセージを <see cref="MessageResource"/> として提供するクラスです。
    /// </summary>
    public class MessageResourceManager
    {
        /// <summary>
        /// 生成済みの <see cref="MessageResource"/> (キーはメッセージID)。
        /// </summary>
        private readonly Dictionary<string, MessageResource> _resources = new Dictionary<string, MessageResource>();

        /// <summary>
        /// リソースクラスの型を指定して、<see cref="MessageResourceManager"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="resourceType">リソースクラスの型 (例: <c>typeof(Properties.Resources)</c>)。
        /// 型の完全名がリソースのベース名となります。</param>
        public MessageResourceManager(Type resourceType)
        {
            ArgumentChecker.CheckNotNull("resourceType", resourceType);
            ResourceManager = new ResourceManager(resourceType);
        }

        /// <summary>
        /// メッセージを読み込む <see cref="System.Resources.ResourceManager"/> を取得します。
        /// </summary>
        internal ResourceManager ResourceManager { get; private set; }

        /// <summary>
        /// メッセージを取得するカルチャを取得または設定します。
        /// null の場合は現在の UI カルチャを使用します。
        /// </summary>
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// メッセージIDに対応する <see cref="MessageResource"/> を取得します。
        /// </summary>
        /// <param name="messageId">メッセージID。</param>
        /// <returns>メッセージIDに対応する <see cref="MessageResource"/>。</returns>
        public MessageResource GetMessageResource(string messageId)
        {
            ArgumentChecker.CheckNotNull("messageId", messageId);
            lock (_resources)
            {
                MessageResource resource;
                if (!_resources.TryGetValue(messageId, out resource))
                {
                    resource = new MessageResource(this, messageId);
                    _resources.Add(messageId, resource);
                }
                return resource;
            }
        }
    }
}
