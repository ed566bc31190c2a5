using System;
using System.Globalization;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ixlazo.Text;
using Ixlazo.Validation;
using Ixlazo.Validation.Configuration;
using Ixlazo.Validation.Properties;

namespace Ixlazo.Validation.Validators {
    /// <summary>
    /// <para>文字列のバイト数が指定されたバイト範囲に収まっているかを検証する<see
    /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator" />。</para>
    /// </summary>
    /// <remarks>
    /// <para>文字列は指定された文字セットでバイト列に変換され、そのバイト数が検証されます。
    /// 文字列以外のオブジェクトは検証失敗となります。</para>
    /// </remarks>
    [ConfigurationElementType(typeof(ByteRangeValidatorData))]
    public class ByteRangeValidator:TypeRangeValidator<int> {
        /// <summary>
        /// 下限バイト数
        /// </summary>
        private int _minByteLength;

        /// <summary>
        /// 上限バイト数
        /// </summary>
        private int _maxByteLength;

        /// <summary>
        /// 文字セット
        /// </summary>
        private Encoding _encoding;

        /// <summary>
        /// 値が下限と値または上限値の範囲指定と一致・不一致の検証を指定し、<see
        /// cref=" ByteRangeValidator"
        /// />クラスの新しいインスタンスを作成するコンストラクタ
        /// </summary>
        /// <param name="minByteLength">
        /// 文字列を指定された文字セットに従って解析を行った際、範囲の下限バイト数と一致するか否かを検証する
        /// </param>
        /// <param name="maxByteLength">
        /// 文字列を指定された文字セットに従って解析を行った際、範囲の上限バイト数と一致するか否かを検証する
        /// </param>
        /// <param name="encodingName">
        /// 指定に使用する文字セットの名前
        /// </param>
        /// <param name="messageTemplate">
        /// 検証が失敗したときに出力されるメッセージの書式指定
        /// </param>
        /// <param name="tag">
        /// 検証が失敗した場合に出力されるメッセージに含まれるタグを指定した文字列
        /// </param>
        /// <param name="negated">検証する式が否定される</param>
        /// <exception cref="AppArgumentNullException">
        /// <paramref name="encodingName" />
        /// が<see
        /// langword="null" />
        /// の場合発生
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="encodingName" />
        /// に空文字列またはサポートされない文字セットが指定された場合発生
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="minByteLength" />
        /// が0未満の場合に発生
        /// </exception>
        public ByteRangeValidator(int minByteLength, int maxByteLength, string encodingName, string messageTemplate, string tag, bool negated)
        : base(minByteLength, RangeBoundaryType.Inclusive, maxByteLength, RangeBoundaryType.Inclusive, messageTemplate, negated) {
            // A negative lower limit is rejected because a byte count can never be below zero.
            if(minByteLength < 0) {
                throw new ArgumentOutOfRangeException("minByteLength", minByteLength, MessageResources.ErrorInvalidArgumentNotGreaterThanAndEqual.GetMessage("minByteLength", 0));
            }
            ArgumentChecker.CheckNotNull("encodingName", encodingName);
            // The null check runs before the empty check, so the two cases are reported with
            // different exception types.
            ArgumentChecker.CheckNotNullOrEmpty("encodingName", encodingName);
            // An unknown encoding name is rethrown as an ArgumentException naming encodingName,
            // with the original exception kept as the inner exception.
            try {
                // 文字セットの取得
                _encoding = Encoding.GetEncoding(encodingName);
            } catch(ArgumentException e) {
                throw new ArgumentException(MessageResources.ErrorInvalidArgumentNotSupportedEncoding.GetMessage("encodingName", encodingName), "encodingName", e);
            }
            // Tag を指定する
            if(!string.IsNullOrEmpty(tag)) {
                // The base tag is changed only when a non-empty tag is given.
                base.Tag = tag;
            }
            _minByteLength = minByteLength;
            _maxByteLength = maxByteLength;
        }

        /// <summary>
        /// 下限バイト数を取得する
        /// </summary>
        public int MinByteLength {
            get { return _minByteLength; }
        }

        /// <summary>
        /// 上限バイト数を取得する
        /// </summary>
        public int MaxByteLength {
            get { return _maxByteLength; }
        }

        /// <summary>
        /// <para>文字変換を行うエンコードの文字セットを取得する。</para>
        /// </summary>
        public Encoding Encoding {
            get { return _encoding; }
        }
        /// <summary>
        /// <para>Attribute の NegateMessageTemplate 属性で設定される既定のエラーメッセージを取得する</para>
        /// </summary>
        protected override string DefaultNegatedMessageTemplate {
            get { return Ixlazo.Validation.Properties.ValidationMessageResources.ErrorByteRangevalidatorInvalidByteSizeLtGt.MessageTemplate; }
        }

        /// <summary>
        /// <para>Attribute の MessageTemplate 属性で設定される既定のエラーメッセージを取得する</para>
        /// </summary>
        protected override string DefaultNonNegatedMessageTemplate {
            get { return Ixlazo.Validation.Properties.ValidationMessageResources.ErrorByteRangevalidatorInvalidByteSizeGtLt.MessageTemplate; }
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <param name="objectToValidate">
        /// 検証を行った結果エラーとなったオブジェクト
        /// </param>
        /// <param name="key">検証した際のターゲットオブジェクトのタグ</param>
        /// <returns>エラーメッセージのオブジェクト</returns>
        protected override string GetMessage(object objectToValidate, string key) {
            // Template placeholders: {0} is the value, {1} the key, {2} the tag, {3} the minimum
            // bytes, {4} the maximum bytes and {5} the encoding's web name.
            return string.Format(CultureInfo.CurrentUICulture, MessageTemplate, objectToValidate, key, Tag, MinByteLength, MaxByteLength, Encoding.WebName);
        }
        /// <summary>
        /// <para>検証を行うメソッド</para>
        /// </summary>
        /// <param name="objectToValidate">検証するターゲットオブジェクト</param>
        /// <param name="currentTarget">検証の際に親オブジェクト</param>
        /// <param name="key">ターゲットオブジェクトのタグ</param>
        /// <param name="validationResults">検証結果が返却される<see
        /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults" />オブジェクト</param>
        /// <remarks>
        /// <para>
        /// <paramref name="objectToValidate" />の値が文字列であれば、指定の文字セットでのバイト数を計算して範囲を検証します。
        /// <paramref name="objectToValidate" />の値が文字列でなければ検証は失敗し、
        /// <see cref="Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults" />に結果が追加されます。
        /// </para>
        /// </remarks>
        protected override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults) {
            ArgumentChecker.CheckNotNull("validationResults", validationResults);
            // A null value is accepted without any check. An empty string still goes on to be
            // counted as zero bytes.
            if(objectToValidate == null) {
                return;
            }
            string objToValidate = objectToValidate as string;
            // A value that is not a string fails immediately, whatever the negation setting.
            if(objToValidate == null) {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                return;
            }
            // The length is counted in bytes of the configured encoding, not in characters. For
            // example, "aあ" is 2 characters but 4 bytes in UTF-8.
            byte[] objBytes = _encoding.GetBytes(objToValidate);
            // The byte count is compared with the bounds inclusively at both ends.
            base.DoValidate(objBytes.Length, currentTarget, key, validationResults);
        }
    }
}
