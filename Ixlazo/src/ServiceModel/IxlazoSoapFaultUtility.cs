using System.Collections.Generic;
using System.ServiceModel;
using Ixlazo.Text;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Ixlazo.ServiceModel {
    /// <summary>
    /// Ixlazoフレームワークで利用するSoapFaultを取り扱うためのユーティリティークラス。
    /// </summary>
    /// <remarks>
    /// <para><see cref="IIxlazoSoapFault"/>のカスタムクラスなど、
    /// <see cref="System.ServiceModel.FaultException"/>に自動的に変換されないクラスは
    /// サービスのSoapFaultに含めることはできません。SoapFaultに含めた
    /// <see cref="IIxlazoSoapFault"/>のカスタムクラスは
    /// サービスのメタデータ(wsdl)には含まれないため、クライアント側には
    /// <see cref="FaultException"/>で伝達されます。
    /// このクラスのメソッドを用いて、クライアント側で
    /// <see cref="FaultException"/>から<see cref="IIxlazoSoapFault"/>を
    /// 取り出すことができます。
    /// </para>
    /// </remarks>
    /// <seealso cref="IIxlazoSoapFault" />
    /// <seealso cref="InternalIxlazoSoapFault" />
    public static class IxlazoSoapFaultUtility {

        /// <summary>
        /// <see cref="FaultException"/>の Detailプロパティから
        /// <see cref="IIxlazoSoapFault"/>情報を取り出します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// Detail が示すオブジェクトが、<see cref="IIxlazoSoapFault" />
        /// でない場合や、<see cref="IIxlazoSoapFault" />のプロパティ
        /// が有効な値を持たない場合は、
        /// nullを返却します。
        /// </para>
        /// </remarks>
        /// <param name="exception">IIxlazoSoapFault情報を含んだ
        /// <see cref="FaultException"/>。</param>
        /// <returns>
        /// <paramref name="exception"/>に含まれる
        /// <see cref="IIxlazoSoapFault"/>;
        /// Detailが示すオブジェクトが<see cref="IIxlazoSoapFault"/>
        /// でない場合や、<see cref="IIxlazoSoapFault" />のプロパティが
        /// 有効な値を持たない場合、null。
        /// </returns>
        public static IIxlazoSoapFault GetIxlazoSoapFault(FaultException exception) {
            // A null argument is rejected before reflection is attempted.
            ArgumentChecker.CheckNotNull("exception", exception);

            // FaultのDetailプロパティからIxlazoSoapFaultを取得する。

            PropertyInfo detailProperty = exception.GetType().GetProperty("Detail");
            // A plain FaultException has no Detail property, so it simply yields null.
            if (detailProperty == null) {
                return null;
            }

            object detail = detailProperty.GetValue(exception, null);

            // A detail that already implements the interface is returned directly without
            // wrapping.
            IIxlazoSoapFault ixlazoSoapFault = detail as IIxlazoSoapFault;
            if (ixlazoSoapFault != null) {
                return ixlazoSoapFault;
            } else {
                // Other detail objects are wrapped, and the wrapper is returned only when IsValid
                // says its values are usable. Otherwise the result is null.
                IxlazoSoapFaultWrapper wrapper = new IxlazoSoapFaultWrapper(detail);
                if (wrapper.IsValid) {
                    return wrapper;
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// 実行時エラー情報の引数の文字列から引数リストに変換します。
        /// </summary>
        /// <param name="argumentsText">実行時エラー情報の引数文字列。</param>
        /// <returns>
        /// <paramref name="argumentsText"/>をエスケープ文字を考慮して分割した文字列の
        /// IList。<paramref name="argumentsText"/>の引数が
        /// null、空文字列の場合は、空の読み取り専用のIList。
        /// </returns>
        public static IList<string> SplitArguments(string argumentsText) {
            // Null and empty input both return the same shared empty list as a read-only view.
            if (string.IsNullOrEmpty(argumentsText)) {
                return Empty.AsReadOnly();
            }
            // The split happens only at unescaped commas. For example, "a\,b,c" splits into "a\,b"
            // and "c", which unescape to "a,b" and "c".
            string[] arguments = ArgumentsDelimiterPattern.Split(argumentsText);

            for (int i = 0; i < arguments.Length; ++i) {
                arguments[i] = Unescape(arguments[i]);
            }

            // The array itself is returned, so callers get a fixed-size list.
            return arguments;
        }

        /// <summary>
        /// 引数リストを実行時エラー情報で扱う文字列に変換します。
        /// </summary>
        /// <param name="arguments">引数リスト。</param>
        /// <returns><paramref name="arguments"/>の要素をエスケープ文字を考慮して
        /// 結合したもの。
        /// <paramref name="arguments"/>が空の場合は、
        /// <see cref="string.Empty"/>を返します。
        /// </returns>
        public static string JoinArguments(IList<string> arguments) {
            // Null or empty lists give an empty string, which SplitArguments maps back to an empty
            // list.
            if (Ixlazo.Collections.ListUtility.IsEmpty(arguments)) {
                return string.Empty;
            }
            List<string> templst = new List<string>(arguments);
            // Each element is escaped before joining. For example, ["a,b", "c"] becomes "a\,b,c".
            templst = templst.ConvertAll<string>(delegate(string arg) {
                return Escape(arg);
            });

            return string.Join(",", templst.ToArray());
        }

        /// <summary>
        /// 空の読み取り専用の文字列 <see cref="IList{string}"/>
        /// (例: <c>new List&lt;string>().AsReadOnly()</c>) を参照する。
        /// </summary>
        private static readonly List<string> Empty = new List<string>();

        /// <summary>
        /// <para>カンマ文字()区切り記号 ',') のパターンを表す
        /// <see cref="Regex" />。</para>
        /// <para><c>\</c> 文字はエスケープ文字で、<c>,</c> 文字（区切り記号）と
        /// <c>\</c> 文字（エスケープ文字）をエスケープします。
        /// カンマ文字によりリストを区切ります。</para>
        /// </summary>
        private static readonly Regex ArgumentsDelimiterPattern =
            new Regex(@"(?<=(?<=\\\\)|(?<!\\)),");

        /// <summary>
        /// カンマ(,)、円マーク(\)文字をエスケープします。
        /// </summary>
        /// <param name="value">変換する文字列。</param>
        /// <returns>変換した文字列。</returns>
        private static string Escape(string value) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(value);
            // Backslashes are doubled first, so the backslash added before a comma on the next
            // line is not doubled again. For example, "a,b\" becomes "a\,b\\".
            builder.Replace("\\", "\\\\");
            builder.Replace(",", "\\,");

            return builder.ToString();
        }


        /// <summary>
        /// エスケープされた文字列を元に戻します。
        /// </summary>
        /// <param name="value">変換する文字列。</param>
        /// <returns>変換した文字列</returns>
        private static string Unescape(string value) {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(value);
            // Escaped commas are restored first, then doubled backslashes are collapsed, reversing
            // Escape.
            builder.Replace("\\,", ",");
            builder.Replace("\\\\", "\\");

            return builder.ToString();
        }
    }
}
