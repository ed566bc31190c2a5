/*
 * Generic range validator that turns the value into T before handing it to the Enterprise Library
 * RangeValidator comparison. A value that is already exactly T is used as it is. A string goes
 * through the virtual Normalize and TryConvertFromString hooks. Any other type, or a string that
 * fails to convert, logs a failure through GetMessage without a range check. Null values and
 * values whose text is empty add no result. The boundary kinds given to the constructor are kept
 * so that subclasses can read them.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Common.Utility;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ComponentModel;

namespace Ixlazo.Validation.Validators {

    /// <summary>
    /// 指定した型の最大値・最小値等を検証する<see
    /// cref="TypeRangeValidator{T}" />を生成する機能を提供する抽象クラス
    /// </summary>
    /// <typeparam name="T">
    /// <see cref="TypeRangeValidator{T}" />が検証する型
    /// </typeparam>
    public abstract class TypeRangeValidator<T>:RangeValidator
        where T:IComparable {
        /// <summary>
        /// 開始値指定無し、終了値を含む範囲指定を表す定数
        /// </summary>
        protected const string IgnoreInclusive = "Ignore_Inclusive";

        /// <summary>
        /// 開始値指定無し、終了値を含まない範囲指定を表す定数
        /// </summary>
        protected const string IgnoreExclusive = "Ignore_Exclusive";

        /// <summary>
        /// 開始値を含む、終了値指定無しの範囲指定を表す定数
        /// </summary>
        protected const string InclusiveIgnore = "Inclusive_Ignore";

        /// <summary>
        /// 開始値終了値を含む閉区間の範囲指定を表す定数
        /// </summary>
        protected const string InclusiveInclusive = "Inclusive_Inclusive";

        /// <summary>
        /// 開始値を含み終了値を含まない半開区間の範囲指定を表す定数
        /// </summary>
        protected const string InclusiveExclusive = "Inclusive_Exclusive";

        /// <summary>
        /// 開始値を含まない、終了値指定無しの範囲指定を表す定数
        /// </summary>
        protected const string ExclusiveIgnore = "Exclusive_Ignore";

        /// <summary>
        /// 開始値を含まず終了値を含む半開区間の範囲指定を表す定数
        /// </summary>
        protected const string ExclusiveInclusive = "Exclusive_Inclusive";

        /// <summary>
        /// 開始値終了値を含まない開区間の範囲指定を表す定数
        /// </summary>
        protected const string ExclusiveExclusive = "Exclusive_Exclusive";

        /// <summary>
        /// 開始値の境界指定
        /// </summary>
        private RangeBoundaryType _lowerBoundType;

        /// <summary>
        /// 終了値の境界指定
        /// </summary>
        private RangeBoundaryType _upperBoundType;

        /// <summary>
        /// <see cref="TypeRangeValidator{T}" />クラスの新しいインスタンスを作成する
        ///</summary>
        /// <param name="lowerBound">開始値を指定する</param>
        /// <param name="lowerBoundType">開始値の範囲指定振る舞い</param>
        /// <param name="upperBound">終了値を指定する</param>
        /// <param name="upperBoundType">終了値の範囲指定振る舞い</param>
        /// <param name="messageTemplate">検証が失敗したときに出力されるメッセージの書式</param>
        /// <param name="negated">検証する式が否定される</param>
        protected TypeRangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
        : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated) {
            // These are copies of the boundary kinds also handed to the base constructor, and
            // subclasses read them through LowerBoundType and UpperBoundType.
            _lowerBoundType = lowerBoundType;
            _upperBoundType = upperBoundType;
        }

        /// <summary>
        /// 開始値境界指定を取得する
        /// </summary>
        protected RangeBoundaryType LowerBoundType {
            get { return _lowerBoundType; }
        }

        /// <summary>
        /// 終了値境界指定を取得する
        /// </summary>
        protected RangeBoundaryType UpperBoundType {
            get { return _upperBoundType; }
        }
        /// <summary>
        /// 検証メソッド
        /// </summary>
        /// <param name="objectToValidate">検証したいオブジェクト</param>
        /// <param name="currentTarget">検証の際に親オブジェクト</param>
        /// <param name="key">ターゲットオブジェクトのタグ</param>
        /// <param name="validationResults">検証結果が返却される<see
        /// cref="Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults" />オブジェクト</param>
        /// <remarks>
        /// 検証の結果が検証の際に親オブジェクトのメソッドの呼び出し元に検証結果が返却される
        /// </remarks>
        protected override void DoValidate(IComparable objectToValidate, object currentTarget, string key, ValidationResults validationResults) {
            // The results collection is checked first, ahead of the empty-value shortcut below.
            ArgumentChecker.CheckNotNull("validationResults", validationResults);
            // Null, or any value whose ToString() is empty (for example ""), returns without
            // adding a result, so emptiness is never reported as out of range.
            if(objectToValidate == null || string.IsNullOrEmpty(objectToValidate.ToString())) {
                return;
            }
            // This flag picks between the base range comparison and an immediate logged failure.
            bool conversionFailed = false;
            T convValue = default(T);
            Type convSource = objectToValidate.GetType();

            // The match must be exact: with T = int, a boxed int is used directly, but a long or
            // short 5 falls to the final else and fails. ByteRangeValidator passes its byte count
            // as an int, so it always takes this branch.
            if(convSource == typeof(T)) {
                convValue = (T)objectToValidate;
            } else if(convSource == typeof(string)) {
                // Subclasses can override Normalize to reshape the text before it is converted;
                // the default leaves it unchanged.
                string normalizedValue = Normalize((string)objectToValidate);
                // For example, with T = int, "42" converts to 42 and is range-checked, while "4x2"
                // fails to convert and is logged as a failure.
                if(!TryConvertFromString(normalizedValue, out convValue)) {
                    conversionFailed = true;
                }
            } else {
                // Any type other than T or string, such as a DateTime when T is int, counts as a
                // failed conversion.
                conversionFailed = true;
            }
            if(!conversionFailed) {
                // The converted value is compared against the bounds and boundary kinds supplied
                // to the constructor.
                base.DoValidate(convValue, currentTarget, key, validationResults);
            } else {
                // The message is built from the original object rather than a converted value,
                // through the overridable GetMessage.
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// <para>文字列を正規化する</para>
        /// </summary>
        /// <param name="str">check string.</param>
        /// <returns>normalized string</returns>
        protected virtual string Normalize(string str) {
            return str;
        }

        /// <summary>
        /// 文字列を変換する
        /// </summary>
        /// <param name="str">変換する文字列</param>
        /// <param name="output">変換された文字列</param>
        /// <returns>true:変換可能/false:変換不可能</returns>
        protected virtual bool TryConvertFromString(string str, out T output) {
            bool result;
            TypeConverter convertor = null;

            // The out parameter must be assigned before the try block, so on failure it stays
            // default(T).
            output = default(T);
            // This fetches the converter registered for T; for int, that is the Int32Converter.
            convertor = TypeDescriptor.GetConverter(typeof(T));
            try {
                // ConvertFromString(string) parses using the current culture.
                output = (T)convertor.ConvertFromString(str);
                result = true;
            } catch(Exception) {
                result = false;
            }
            return result;
        }
    }
}
