using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ixlazo.Collections;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// ビジネスロジックに関する例外クラスです。
    /// </summary>
    [Serializable]
    public class BizLogicException : Exception
    {
        /// <summary>
        /// 既定のエラーメッセージ。
        /// </summary>
        private const string DefaultMessage = "ビジネスロジックでエラーが発生しました。";

        /// <summary>
        /// 空のエラー情報一覧。
        /// </summary>
        private static readonly List<ErrorInfo> Empty = new List<ErrorInfo>();

        /// <summary>
        /// エラー情報一覧。
        /// </summary>
        private List<ErrorInfo> _errors;

        /// <summary>
        /// エラーの種別を取得します。
        /// </summary>
        public string ErrorType
        {
            get;
            private set;
        }

        /// <summary>
        /// ビジネスロジックの種別を取得します。
        /// </summary>
        public string BizLogicErrorType
        {
            get;
            private set;
        }

        /// <summary>
        /// エラー情報一覧を取得します。
        /// </summary>
        public IList<ErrorInfo> Errors
        {
            get
            {
                // Returns a read-only view over the stored list, so callers cannot add or remove
                // errors. When the exception was built by a constructor that never sets the list
                // (the parameterless, message-only and message-plus-inner ones), the shared empty
                // list is used.
                return (this._errors ?? Empty).AsReadOnly();
            }
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のイシスタンスを初期化します。
        /// </summary>
        public BizLogicException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーメッセージ。</param>
        public BizLogicException(string message)
            : base(message ?? DefaultMessage)
        {
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラーメッセージ。</param>
        /// <param name="inner">内部例外。</param>
        public BizLogicException(string message, Exception inner)
            : base(message ?? DefaultMessage, inner)
        {
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化された情報を保有する オブジェクト。</param>
        /// <param name="context">転送元を含む コンテキスト情報。</param>
        protected BizLogicException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written in GetObjectData; a renamed key breaks round-tripping
            // of exceptions already serialized.
            this.ErrorType = info.GetString("ErrorType");
            this.BizLogicErrorType = info.GetString("BizLogicErrorType");
            // The list is restored as a concrete List, matching the type written in GetObjectData.
            this._errors = (List<ErrorInfo>)info.GetValue("Errors", typeof(List<ErrorInfo>));
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="errorType">エラーの種別。</param>
        /// <param name="bizLogicErrorType">ビジネスロジックの種別。</param>
        /// <param name="errors">エラー情報一覧。</param>
        public BizLogicException(string errorType, string bizLogicErrorType, IList<ErrorInfo> errors)
            : this(errorType, bizLogicErrorType, errors, null)
        {
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="errorType">エラーの種別。</param>
        /// <param name="bizLogicErrorType">ビジネスロジックの種別。</param>
        /// <param name="errors">エラー情報一覧。</param>
        /// <param name="message">エラーメッセージ。</param>
        public BizLogicException(string errorType, string bizLogicErrorType, IList<ErrorInfo> errors, string message)
            : base(message ?? DefaultMessage)
        {
            // The type fields are stored as given, null included; only the message falls back to
            // the default text.
            this.ErrorType = errorType;
            this.BizLogicErrorType = bizLogicErrorType;
            // A null errors argument shares the static empty list; any other list is copied, so
            // later changes to the caller's list do not show here.
            if (errors == null)
                this._errors = Empty;
            else
                this._errors = errors.ToList();
        }

        /// <summary>
        /// <see cref="BizLogicException"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="errorType">エラーの種別。</param>
        /// <param name="bizLogicErrorType">ビジネスロジックの種別。</param>
        /// <param name="errors">エラー情報一覧。</param>
        /// <param name="message">エラーメッセージ。</param>
        /// <param name="inner">内部例外。</param>
        public BizLogicException(string errorType, string bizLogicErrorType, IList<ErrorInfo> errors, string message, Exception inner)
            : base(message ?? DefaultMessage, inner)
        {
            // Same rules as the four-argument constructor, with the inner exception kept as well.
            this.ErrorType = errorType;
            this.BizLogicErrorType = bizLogicErrorType;
            if (errors == null)
                this._errors = Empty;
            else
                this._errors = errors.ToList();
        }

        /// <summary>
        /// このインスタンスのシリアル化データを追加します。
        /// </summary>
        /// <param name="info">シリアル化データを格納する <see cref="SerializationInfo" />。</param>
        /// <param name="context">シリアル化データのソースと送信先。</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Fails before base.GetObjectData runs, so nothing partial is written for a null info.
            ArgumentChecker.CheckNotNull("info", info);

            // The base data is written first, then the three extra values read back by the
            // protected constructor.
            base.GetObjectData(info, context);
            info.AddValue("ErrorType", ErrorType, typeof(string));
            info.AddValue("BizLogicErrorType", BizLogicErrorType, typeof(string));
            info.AddValue("Errors", this._errors, typeof(List<ErrorInfo>));
        }
    }
}
