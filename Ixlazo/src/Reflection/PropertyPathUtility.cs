using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Ixlazo.Properties;

namespace Ixlazo.Reflection
{
    // ReSharper disable CommentTypo

    /// <summary>
    /// プロパティパスを扱うためのユーティリティです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// <b>プロパティパスとは、ネストされたプロパティ名を'.'で結合した記述形式です。</b>
    /// <para>
    /// <example>
    /// データメンバー "Root.Order" を表すプロパティパスは以下の通りに記述できます。
    /// <code>
    /// public partial class Root
    /// {
    /// 　　public Order Order
    ///		{
    ///			get { return _order; }
    ///			set { _order = value; }
    ///		}
    ///		private Order _order;
    ///	}
    /// </code>
    /// プロパティパス："Order"
    /// </example>
    /// </para>
    /// <para>
    /// <example>
    /// データメンバー "Root.Order.Menus" を表すプロパティパスは以下の通りに記述できます。
    /// <code>
    /// public partial class Order
    /// {
    /// 　　public List&lt;Menu&gt; Menus
    ///		{
    ///			get { return _menus; }
    ///			set { _menus = value; }
    ///		}
    ///		private List&lt;Menu&gt; _menus;
    /// }
    /// </code>
    /// プロパティパス："Order.Menus"
    /// </example>
    /// </para>
    /// <para>
    /// <example>
    /// データメンバー "Root.Order.Menus[2]" を表すプロパティパスは以下の通りに記述できます。
    /// <code>
    /// public partial class Menu
    /// {
    /// 　　public string MenuName
    ///		{
    ///			get { return _menuName; }
    ///			set { _menuName = value;}
    ///		}
    ///		private string _menuName;
    /// }
    /// </code>
    /// プロパティパス："Order.Menus[2]"
    /// </example>
    /// </para>
    /// <para>
    /// <example>
    /// データメンバー "Root.Order.Menus[2].MenuName" を表すプロパティパスは以下の通りに記述できます。
    /// プロパティパス："Order.Menus[2].MenuName"
    /// </example>
    /// </para>
    /// </para>
    /// </remarks>
    public static class PropertyPathUtility
    {
        // ReSharper restore CommentTypo

        #region フィールド(Public)

        /// <summary>
        /// メソッド呼出対象がルートオブジェクト自身であることを表現するためのプロパティパスです。
        /// </summary>
        /// <remarks>
        /// このプロパティパスは起点オブジェクト自体を指します。
        /// 起点オブジェクトに対してメソッド呼出する場合などに使用してください。
        /// </remarks>
        public const string RootPropertyPath = "";

        /// <summary>
        /// プロパティパスに含まれるプロパティ名称を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// プロパティパスの書式は"XXX.YYY.ZZZ……"となります。XXX,YYY,ZZZ……は、プロパティ名称を指します。
        /// </para>
        /// <para>
        /// プロパティ名称は他のプロパティユーティリティと同様、Net Frameworkの言語規約に基づきます。
        /// </para>
        /// <para>
        /// プロパティ名称は変数の表現に利用される文字，すなわち大文字，小文字，アンダースコア文字（_），0～9（数値）文字となります。
        /// </para>
        /// </remarks>
        public static readonly Regex PropertyNamePattern = new Regex(PropertyNamePatternText);

        /// <summary>
        /// プロパティパスに含まれるリスト要素を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// リスト要素は"[数値]"、または"[]"の書式で記述され、コレクションクラスのインデクサで指定された要素に対応します。
        /// 数値を指定した場合は、指定された数値をインデックスに指定した要素を使用することを式にしています。
        /// '[]'を指定した場合は、この式がある位置に対応する全ての要素を使用することを示します。
        /// </para>
        /// <para>
        /// プロパティパス《Root.Order.Menus[2].MenuName"》の場合、
        /// Orderクラスが保持するMenusメンバの3つ目の要素の、MenuNameプロパティを指定することを表現しています。
        /// </para>
        /// </remarks>
        public static readonly Regex ListElementPattern = new Regex(ListElementPatternText);

        /// <summary>
        /// プロパティパスリストに含まれるコレクション要素を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// コレクション要素は"[]"の書式で記述され、コレクションクラスのインデクサで指定された要素全てに対応します。
        /// </para>
        /// <para>
        /// プロパティパス"Root.Order.Menus[].MenuName"の場合、
        /// Orderクラスが保持するMenusメンバの全要素の、MenuNameプロパティを指定することを表現しています。
        /// </para>
        /// </remarks>
        public static readonly Regex AbstractListElementPattern = new Regex(AbstractListElementPatternText);

        /// <summary>
        /// プロパティパスリストに含まれるリスト要素を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// コレクション要素は"[数値]"の書式で記述され、コレクションクラスの指定されたインデックス要素に対応します。
        /// プロパティパス《Root.Order.Menus[2].MenuName">の場合、
        /// Orderクラスが保持するMenusメンバの3つ目の要素の、MenuNameプロパティを指定することを表現しています。
        /// </remarks>
        public static readonly Regex ConcreteListElementPattern = new Regex(ConcreteListElementPatternText);

        /// <summary>
        /// プロパティパスの相対プロパティパスまたは絶対プロパティパスのステップを表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// ステップは1つのプロパティ名称または1つのリスト要素で構成されています。
        /// </remarks>
        public static readonly Regex PropertyPathStepPattern = new Regex(PropertyPathStepPatternText);

        /// <summary>
        /// プロパティパスの記述形式を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// プロパティパスの書式は"XXX.YYY.ZZZ……"となります。XXX,YYY,ZZZ……は、プロパティ名称を指します。
        /// </para>
        /// <para>
        /// プロパティ名称は他のプロパティユーティリティと同様、Net Frameworkの言語規約に基づきます。
        /// </para>
        /// <para>
        /// プロパティ名称は変数の表現に利用される文字，すなわち大文字，小文字，アンダースコア文字（_），0～9（数値）文字となります
        /// </para>
        /// </remarks>
        public static readonly Regex PropertyPathPattern = new Regex(PropertyPathPatternText);

        /// <summary>
        /// プロパティパスの記述形式を表現する絶対プロパティパスの正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// 絶対プロパティパスは、リスト要素を指定する場合に、'[数値]'指定の形式となります。
        /// '[]'指定はサポートされません。
        /// </remarks>
        public static readonly Regex ConcretePropertyPathPattern = new Regex(ConcretePropertyPathPatternText);

        /// <summary>
        /// プロパティパスの記述形式を表現する相対プロパティパスの正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// 相対プロパティパスは、リスト要素を指定する場合に、'[]'指定となります。
        /// '[数値]'指定はサポートされません。
        /// </remarks>
        public static readonly Regex AbstractPropertyPathPattern = new Regex(AbstractPropertyPathPatternText);

        /// <summary>
        /// リスト要素を含まないプロパティパスの記述形式を表現する正規表現のパターンを表します。
        /// </summary>
        /// <remarks>
        /// '[数値]'指定、'[]'指定はいずれもサポートされません。
        /// </remarks>
        public static readonly Regex NoListElementPropertyPathPattern = new Regex(NoListElementPropertyPathPatternText);

        /// <summary>
        /// プロパティパスに含まれるプロパティ名称を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// プロパティパスの書式は"XXX.YYY.ZZZ……"となります。XXX,YYY,ZZZ……は、プロパティ名称を指します。
        /// </para>
        /// <para>
        /// プロパティ名称は他のプロパティユーティリティと同様、Net Frameworkの言語規約に基づきます。
        /// </para>
        /// <para>
        /// プロパティ名称は変数の表現に利用される文字，すなわち大文字，小文字，アンダースコア文字（_），0～9（数値）文字となります。
        /// </para>
        /// </remarks>
        public const string PropertyNamePatternText = @"\w+";

        /// <summary>
        /// プロパティパスに含まれるリスト要素を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// リスト要素は"[数値]"、または"[]"の書式で記述され、コレクションクラスのインデクサで指定された要素に対応します。
        /// 数値を指定した場合は、指定された数値をインデックスに指定した要素を使用することを式にしています。
        /// '[]'を指定した場合は、この式がある位置に対応する全ての要素を使用することを示します。
        /// </para>
        /// <para>
        /// プロパティパス《Root.Order.Menus[2].MenuName"》の場合、
        /// Orderクラスが保持するMenusメンバの3つ目の要素の、MenuNameプロパティを指定することを表現しています。
        /// </para>
        /// </remarks>
        public const string ListElementPatternText = @"(\[\d+\]|\[\])";

        /// <summary>
        /// プロパティパスに含まれる全要素指定のコレクション要素を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// コレクション要素は"[]"の書式で記述され、コレクションクラスのインデクサで指定された要素全てに対応します。
        /// </para>
        /// <para>
        /// プロパティパス"Root.Order.Menus[].MenuName"の場合、
        /// Orderクラスが保持するMenusメンバの全要素の、MenuNameプロパティを指定することを表現しています。
        /// </para>
        /// </remarks>
        public const string AbstractListElementPatternText = @"\[\]";

        /// <summary>
        /// プロパティパスに含まれるインデックス指定のリスト要素を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// リスト要素は"[数値]"の書式で記述され、コレクションクラスのインデクサで指定された要素に対応します。
        /// 指定された数値をインデックスに指定した要素を使用することを表しています。
        /// </para>
        /// <para>
        /// プロパティパス《Root.Order.Menus[2].MenuName"》の場合、
        /// Orderクラスが保持するMenusメンバの3つ目の要素の、MenuNameプロパティを指定することを表現しています。
        /// </para>
        /// </remarks>
        public const string ConcreteListElementPatternText = @"\[\d+\]";

        /// <summary>
        /// プロパティパスの相対プロパティパスまたは絶対プロパティパスのステップを表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// ステップは1つのプロパティ名称または1つのリスト要素で構成されています。
        /// </remarks>
        public const string PropertyPathStepPatternText = @"(\w+|\[\d+\]|\[\])";

        /// <summary>
        /// プロパティパスの記述形式を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// <para>
        /// プロパティパスの書式は"XXX.YYY.ZZZ……"となります。XXX,YYY,ZZZ……は、プロパティ名称を指します。
        /// </para>
        /// <para>
        /// プロパティ名称は他のプロパティユーティリティと同様、Net Frameworkの言語規約に基づきます。
        /// </para>
        /// <para>
        /// プロパティ名称は変数の表現に利用される文字，すなわち大文字，小文字，アンダースコア文字（_），0～9（数値）文字となります
        /// </para>
        /// </remarks>
        public const string PropertyPathPatternText =
            @"^(|(\w+|\[\d+\]|\[\])(\" + PropertyPathSeparator + @"\w+|\[\d+\]|\[\])*)$";

        /// <summary>
        /// プロパティパスの記述形式を表現する絶対プロパティパスの正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// 絶対プロパティパスは、リスト要素を指定する場合に、'[数値]'指定の形式となります。
        /// '[]'指定はサポートされません。
        /// </remarks>
        public const string ConcretePropertyPathPatternText =
            @"^(|(\w+|\[\d+\])(\" + PropertyPathSeparator + @"\w+|\[\d+\])*)$";

        /// <summary>
        /// プロパティパスの記述形式を表現する相対プロパティパスの正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// 相対プロパティパスは、リスト要素を指定する場合に、'[]'指定となります。
        /// '[数値]'指定はサポートされません。
        /// </remarks>
        public const string AbstractPropertyPathPatternText =
            @"^(|(\w+|\[\])(\" + PropertyPathSeparator + @"\w+|\[\])*)$";

        /// <summary>
        /// リスト要素を含まないプロパティパスの記述形式を表現する正規表現の文字列パターンを表します。
        /// </summary>
        /// <remarks>
        /// '[数値]'指定、'[]'指定はいずれもサポートされません。
        /// </remarks>
        public const string NoListElementPropertyPathPatternText =
            @"^(|(\w+)(\" + PropertyPathSeparator + @"\w+)*)$";

        /// <summary>
        /// プロパティパスのセパレータ文字を表します。
        /// </summary>
        public const string PropertyPathSeparator = ".";

        /// <summary>
        /// リスト要素を表現する要素名表記で使用する、先頭部分に相当する文字を表します。
        /// </summary>
        /// <remarks>
        /// "["が該当します。
        /// </remarks>
        public const string ListElementPropertyNameStartText = "[";

        /// <summary>
        /// リスト要素を表現する要素名表記で使用する、終端部分に相当する文字を表します。
        /// </summary>
        /// <remarks>
        /// "]"が該当します。
        /// </remarks>
        public const string ListElementPropertyNameEndText = "]";

        /// <summary>
        /// 全てのリスト要素を意味する要素名称表記を表します。
        /// </summary>
        /// <remarks>
        /// "[]"が該当します。
        /// </remarks>
        public const string ListElementAbstractPropertyName = "[]";

        #endregion

        #region メソッド(Public)

        /// <summary>
        /// ベースとなるプロパティパスに対してプロパティ名称を結合し、結合後のプロパティパスを取得します。
        /// </summary>
        /// <param name="basePropertyPath">ベースとなるプロパティパス。ルートのプロパティパスは空文字("")を指定します。</param>
        /// <param name="propertyName">結合対象となるプロパティ名称。</param>
        /// <returns>結合後のプロパティパス。</returns>
        /// <remarks>
        /// プロパティ名称が'[数値]、もしくは'[]'で指定された場合、ベースとなるプロパティパスに単純に連結させます。
        /// それ以外の場合、ドット文字でプロパティ名称毎を区切る形で連結します。
        /// </remarks>
        public static string Combine(string basePropertyPath, string propertyName)
        {
            // A null or empty base means the root, so the name is returned as is with no leading
            // separator. For example, Combine("", "Order") gives "Order", and Combine("", "[2]")
            // gives "[2]".
            if (String.IsNullOrEmpty(basePropertyPath))
            {
                return propertyName;
            }
            // A list element attaches directly to its owner with no dot. For example,
            // Combine("Order.Menus", "[2]") gives "Order.Menus[2]".
            if (IsListElementPropertyName(propertyName))
            {
                return basePropertyPath + propertyName;
            }
            // Any other name is joined with the separator. For example, Combine("Order", "Menus")
            // gives "Order.Menus".
            return basePropertyPath + PropertyPathSeparator + propertyName;
        }

        /// <summary>
        /// プロパティ名称を連結することで、プロパティパスを生成します。
        /// </summary>
        /// <param name="propertyNames">連結の対象となるプロパティ名称です。</param>
        /// <returns>連結後のプロパティパス。</returns>
        /// <remarks>
        /// プロパティ名称が'[数値]、もしくは'[]'で指定された場合、ベースとなるプロパティパスに単純に連結させます。
        /// それ以外の場合、ドット文字でプロパティ名称毎を区切る形で連結します。
        /// </remarks>
        public static string GetPropertyPath(IEnumerable<string> propertyNames)
        {
            // A null sequence gives the root path, which is the empty string, and no exception is
            // thrown.
            if (propertyNames == null)
            {
                return RootPropertyPath;
            }

            StringBuilder stringBuilder = new StringBuilder();
            foreach (string stepPropertyName in propertyNames)
            {
                // The first step is appended without a separator, even when it is a list element.
                // Because the test is on the builder length, an empty leading name leaves the
                // length at zero, so the next name is also appended without a dot.
                if (stringBuilder.Length == 0)
                {
                    stringBuilder.Append(stepPropertyName);
                }
                else if (IsListElementPropertyName(stepPropertyName))
                {
                    // List element steps follow the previous step directly. For example, "Menus"
                    // and then "[2]" gives "Menus[2]".
                    stringBuilder.Append(stepPropertyName);
                }
                else
                {
                    stringBuilder.Append(PropertyPathSeparator);
                    stringBuilder.Append(stepPropertyName);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// プロパティ名称を組み合わせて、相対プロパティパスを生成します。
        /// </summary>
        /// <param name="propertyNames">連結の対象となるプロパティ名称です。</param>
        /// <returns>相対的プロパティパス。</returns>
        /// <remarks>
        /// 引数にプロパティ パスのリスト要素を要素名指定する場合には、具象要素名('[数値]')のかわりに抽象要素名('[]')を指定します。
        /// プロパティ名称が'[数値]、もしくは'[]'で指定された場合、ベースとなるプロパティパスに単純に連結させます。
        /// それ以外の場合、ドット文字でプロパティ名称毎を区切る形で連結します。
        /// </remarks>
        public static string GetAbstractPropertyPath(IEnumerable<string> propertyNames)
        {
            // A null sequence gives the root path rather than throwing.
            if (propertyNames == null)
            {
                return RootPropertyPath;
            }

            StringBuilder stringBuilder = new StringBuilder();
            foreach (string stepPropertyName in propertyNames)
            {
                // Every list element step, whether it is "[3]" or "[]", is written as "[]". For
                // example, "Order", "Menus", "[3]", "MenuName" gives "Order.Menus[].MenuName".
                if (IsListElementPropertyName(stepPropertyName))
                {
                    // This check comes before the length test, so a leading list element is also
                    // written as "[]".
                    stringBuilder.Append(ListElementAbstractPropertyName);
                }
                else if (stringBuilder.Length == 0)
                {
                    stringBuilder.Append(stepPropertyName);
                }
                else
                {
                    stringBuilder.Append(PropertyPathSeparator);
                    stringBuilder.Append(stepPropertyName);
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// プロパティパスに含まれる具体化リスト要素を相対リスト要素に変換します。
        /// </summary>
        /// <param name="propertyPath">変換対象のプロパティパス。</param>
        /// <returns>相対リスト要素を持つアプロパティパス。</returns>
        public static string ToAbstractPropertyPath(string propertyPath)
        {
            // Null is rejected here before the pattern replace runs.
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);

            // Each "[digits]" or "[]" is replaced with "[]". For example, "A[0].B[12]" becomes
            // "A[].B[]". The path format is not validated first.
            return ListElementPattern.Replace(propertyPath, ListElementAbstractPropertyName);
        }

        /// <summary>
        /// 指定されたプロパティパスが、相対プロパティパスのパターンに一致するか確認します。
        /// </summary>
        /// <param name="propertyPath">対象のプロパティパス。</param>
        /// <returns>プロパティパスが相対プロパティパスのパターンに一致する場合に<b>true</b>。そうでない場合は<b>false</b>。</returns>
        /// <remarks>
        /// 相対リスト要素('[]')が含まれていない可能性がある為、<see cref="IsValidConcretePropertyPath"/>（と相対リスト要素が含まれて
        /// いない場合は<see cref="IsValidPropertyPath"/>も含む）メソッドと結果が異なる可能性があることに注意してください。
        /// </remarks>
        public static bool IsValidAbstractPropertyPath(string propertyPath)
        {
            // Null gives false instead of throwing. The empty string matches, because the pattern
            // allows the root path.
            return propertyPath != null && AbstractPropertyPathPattern.IsMatch(propertyPath);
        }

        /// <summary>
        /// 指定されたプロパティパスが、絶対プロパティパスのパターンに一致するか確認します。
        /// </summary>
        /// <param name="propertyPath">対象のプロパティパス。</param>
        /// <returns>プロパティパスが絶対プロパティパスのパターンに一致する場合に<b>true</b>。そうでない場合は<b>false</b>。</returns>
        /// <remarks>
        /// 絶対リスト要素('[数値]')が含まれていない可能性がある為、<see cref="IsValidPropertyPath"/>（と絶対リスト
        /// 要素('[数値]')が含まれていない場合は<see cref="IsValidAbstractPropertyPath"/>も含む）メソッドと結果が異なる可能性が
        /// あることに注意してください。
        /// </remarks>
        public static bool IsValidConcretePropertyPath(string propertyPath)
        {
            // Null gives false. A path with no list elements matches both this pattern and the
            // abstract one.
            return propertyPath != null && ConcretePropertyPathPattern.IsMatch(propertyPath);
        }

        /// <summary>
        /// 指定されたプロパティパスが、プロパティパスのパターンに一致するか確認します。
        /// </summary>
        /// <param name="propertyPath">対象のプロパティパス。</param>
        /// <returns>プロパティパスがプロパティパスのパターンに一致する場合に<b>true</b>。そうでない場合は<b>false</b>。</returns>
        public static bool IsValidPropertyPath(string propertyPath)
        {
            // Null gives false. The empty root path is valid.
            return propertyPath != null && PropertyPathPattern.IsMatch(propertyPath);
        }

        /// <summary>
        /// プロパティパスにリスト要素が含まれるかどうかを確認します。
        /// </summary>
        /// <param name="propertyPath">対象のプロパティパス。</param>
        /// <returns>プロパティパスにリスト要素が含まれる場合は<b>true</b>。そうでない場合は<b>false</b>。</returns>
        /// <remarks>
        /// <para>
        /// リスト要素は"[数値]"、または"[]"を指します。
        /// </para>
        /// </remarks>
        public static bool HasListElementPropertyPath(string propertyPath)
        {
            // Null gives false. Any "[digits]" or "[]" anywhere in the string counts, even if the
            // rest of the path is malformed.
            return propertyPath != null && ListElementPattern.IsMatch(propertyPath);
        }

        /// <summary>
        /// プロパティパスを、プロパティ名称、もしくはリスト要素に分割し、
        /// 分割された全てプロパティ名称、もしくはリスト要素の一覧を取得します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス文字列。</param>
        /// <returns>プロパティパスを引数とし、リストデータ(ステップリスト)を取得します。</returns>
        public static IList<string> GetPropertyPathSteps(string propertyPath)
        {
            ArgumentChecker.CheckNotNull("propertyPath", propertyPath);
            // The path must pass the general format check before it is split, so malformed input
            // throws ArgumentException instead of yielding partial steps.
            CheckPropertyPath("propertyPath", propertyPath);

            List<string> result = new List<string>();
            // Each step is a name, a "[digits]" or a "[]", and the dots are not returned. For
            // example, "Order.Menus[2].MenuName" gives "Order", "Menus", "[2]" and "MenuName". The
            // root path gives an empty list.
            MatchCollection mc = PropertyPathStepPattern.Matches(propertyPath);
            foreach (Match m in mc)
            {
                result.Add(m.Value);
            }
            return result;
        }

        /// <summary>
        /// 指定されたプロパティパスを元に、末端のプロパティ要素を除いたプロパティパスを取得します。
        /// </summary>
        /// <param name="propertyPath">プロパティパス文字列。</param>
        /// <returns>親のプロパティパス。引数が<b>null</b>またはルートのプロパティパスの場合は<b>null</b>。</returns>
        public static string GetParentPropertyPath(string propertyPath)
        {
            if (propertyPath == null)
            {
                return null;
            }
            // The root has no parent, so it returns null, the same as for a null argument.
            if (String.Equals(propertyPath, RootPropertyPath))
            {
                return null;
            }
            // The parent ends at whichever comes last, the final dot or the final "[". Whichever
            // is further right marks where the last step begins.
            int iposDot = propertyPath.LastIndexOf(PropertyPathSeparator, StringComparison.Ordinal);
            int iposElement = propertyPath.LastIndexOf(ListElementPropertyNameStartText, StringComparison.Ordinal);
            if (iposDot == -1)
            {
                // Without a dot, a trailing element is cut off. For example, "Menus[2]" gives
                // "Menus".
                if (iposElement != -1)
                {
                    return propertyPath.Substring(0, iposElement);
                }
                // A single plain name has the root as its parent.
                return RootPropertyPath;
            }
            // When the dot is after the last "[", the last step is a name. For example,
            // "Menus[2].Name" gives "Menus[2]".
            if ((iposElement == -1) || (iposElement < iposDot))
            {
                return propertyPath.Substring(0, iposDot);
            }
            // Otherwise the last step is an element. For example, "Order.Menus[2]" gives
            // "Order.Menus".
            return propertyPath.Substring(0, iposElement);
        }

        /// <summary>
        /// プロパティ名称がリストの要素名かどうかを確認します。
        /// </summary>
        /// <param name="propertyName">プロパティ名称。</param>
        /// <returns>プロパティ名称がリストの要素に対応している場合は<b>true</b>。そうでない場合は<b>false</b>。</returns>
        /// <remarks>
        /// '[数値]'、もしくは'[]'の表記モードのいずれかの場合に、<b>true</b>を取得します。
        /// それ以外の場合は、<b>false</b>を取得します。
        /// </remarks>
        public static bool IsListElementPropertyName(string propertyName)
        {
            if (String.IsNullOrEmpty(propertyName))
            {
                return false;
            }
            // Only the brackets at each end are checked, so a string like "[x]" also counts as a
            // list element name.
            return propertyName.StartsWith(ListElementPropertyNameStartText, StringComparison.Ordinal) &&
                   propertyName.EndsWith(ListElementPropertyNameEndText, StringComparison.Ordinal);
        }

        /// <summary>
        /// リスト要素に相当するプロパティ名称を取得します。
        /// </summary>
        /// <param name="index">対象となる項目に対応したインデックス(非負の整数値)。</param>
        /// <returns>'[数値]'にインデックスを埋めて取得します。</returns>
        public static string GetListElementPropertyName(int index)
        {
            // Negative indexes are rejected, and the message states that the value must be zero or
            // greater.
            if (index < 0)
            {
                var message = MessageResources.ErrorInvalidArgumentNotGreaterThanAndEqual.GetMessage(
                    "index",
                    0
                    );
                throw new ArgumentOutOfRangeException(
                    "index",
                    index,
                    message
                    );
            }
            // For example, an index of 2 gives "[2]".
            return ListElementPropertyNameStartText + index + ListElementPropertyNameEndText;
        }

        /// <summary>
        /// プロパティ名称をインデックスに分解します。
        /// </summary>
        /// <param name="propertyName">プロパティ名称。</param>
        /// <returns>非負の整数値インデックス。</returns>
        /// <remarks>
        /// 指定されたプロパティ名称がリスト要素でない場合は'-1'を取得します。
        /// </remarks>
        public static int GetListElementIndex(string propertyName)
        {
            if (!IsListElementPropertyName(propertyName) ||
                String.Equals(propertyName, ListElementAbstractPropertyName))
            {
                // リスト要素でない場合は-1
                // 全リスト要素を選択するアクセスの場合は-1
                return -1;
            }

            // The brackets are stripped. For example, "[12]" gives "12". Text between the brackets
            // that is not numeric, or is too large for an Int32, makes Convert throw.
            string elementIndex = propertyName.Substring(1, propertyName.Length - 2);
            return Convert.ToInt32(elementIndex);
        }

        /// <summary>
        /// プロパティパスの書式に合致しているか確認を行います。
        /// </summary>
        /// <param name="paramName">プロパティパス変数に公称付けられた引数情報です。
        /// <see cref="ArgumentException"/>で利用されます。</param>
        /// <param name="propertyPath">プロパティパスを表す文字列情報。</param>
        /// <remarks>
        /// 書式が一致しない場合は、 <see cref="ArgumentException"/>が発生します。
        /// </remarks>
        public static void CheckPropertyPath(
            string paramName,
            string propertyPath)
        {
            // Null and malformed paths both fail here, because IsValidPropertyPath returns false
            // for null.
            if (!IsValidPropertyPath(propertyPath))
            {
                string message = MessageResources.ErrorReflectionInvalidPropertyPath.GetMessage(
                    paramName,
                    propertyPath
                    );
                throw new ArgumentException(
                    message,
                    paramName
                    );
            }
        }

        /// <summary>
        /// 絶対プロパティパスの書式に合致しているか確認を行います。
        /// </summary>
        /// <param name="paramName">プロパティパス変数に公称付けられた引数情報です。
        /// <see cref="ArgumentException"/>で利用されます。</param>
        /// <param name="propertyPath">プロパティパスを表す文字列情報。</param>
        /// <remarks>
        /// 書式が一致しない場合は、 <see cref="ArgumentException"/>が発生します。
        /// </remarks>
        public static void CheckConcretePropertyPath(
            string paramName,
            string propertyPath)
        {
            // Paths that contain "[]" fail, because only indexed elements are allowed here.
            if (!IsValidConcretePropertyPath(propertyPath))
            {
                string message = MessageResources.ErrorReflectionInvalidConcretePropertyPath.GetMessage(
                    paramName,
                    propertyPath
                    );

                throw new ArgumentException(
                    message,
                    paramName
                    );
            }
        }

        /// <summary>
        /// 相対プロパティパスの書式に合致しているか確認を行います。
        /// </summary>
        /// <param name="paramName">プロパティパス変数に公称付けられた引数情報です。
        /// <see cref="ArgumentException"/>で利用されます。</param>
        /// <param name="propertyPath">プロパティパスを表す文字列情報。</param>
        /// <remarks>
        /// 書式が一致しない場合は、 <see cref="ArgumentException"/>が発生します。
        /// </remarks>
        public static void CheckAbstractPropertyPath(
            string paramName,
            string propertyPath)
        {
            // Paths that contain "[digits]" fail, because only "[]" elements are allowed here.
            if (!IsValidAbstractPropertyPath(propertyPath))
            {
                string message = MessageResources.ErrorReflectionInvalidAbstractPropertyPath.GetMessage(
                    paramName,
                    propertyPath
                    );

                throw new ArgumentException(
                    message,
                    paramName
                    );
            }
        }

        /// <summary>
        /// プロパティパスが、もうひとつのプロパティパスの配下プロパティのプロパティパスに該当するか確認します。
        /// </summary>
        /// <param name="propertyPath">検索ルートとなるプロパティパス。</param>
        /// <param name="descendantPropertyPath">対象となるプロパティパス。</param>
        /// <returns>descendantPropertyPathがpropertyPathの配下である場合に、<b>true</b>を返します。
        /// また、descendantPropertyPathにプロパティパスの文字列パターン形式が
        /// 正しくない場合や、descendantPropertyPathの文字列長がpropertyPathの文字列長以下である場合に、
        /// <b>false</b>を返します。</returns>
        public static bool IsDescendantPropertyPath(string propertyPath, string descendantPropertyPath)
        {
            if (!IsValidPropertyPath(propertyPath) ||
                !IsValidPropertyPath(descendantPropertyPath))
            {
                return false;
            }
            // A path equal to the base, or one that does not start with it, is not a descendant.
            if (descendantPropertyPath.Length <= propertyPath.Length ||
                !descendantPropertyPath.StartsWith(propertyPath, StringComparison.Ordinal))
            {
                return false;
            }

            // The character right after the prefix must begin a new step, so "Order" is not
            // treated as a parent of "OrderItems". Because the root is the empty string, any
            // non-empty valid path counts as a descendant of the root.
            char afterSeparator = descendantPropertyPath[propertyPath.Length];
            return propertyPath.Length == 0 ||
                   afterSeparator == PropertyPathSeparator[0] ||
                   afterSeparator == ListElementPropertyNameStartText[0];
        }

        #endregion
    }
}
