using System;
using Ixlazo.ComponentModel;

/////////////////////////
// ##sec:Ixlazo.BizLogic.BizLogicInfoTypeConverter
//
namespace Ixlazo.BizLogic
{ // 名前空間

    /// <summary>
    ///  <see cref="Ixlazo.BizLogic.BizLogicInfo"/>用の型変換器です。
    /// </summary>
    /// <remarks>
    ///  指定用文字列は次の通りです。
    ///  <code lang="text" title="指定書式">ExecutorName;BizLogicType;BizLogicName;MethodName</code>
    ///  <list type="table">
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo.ExecutorName"/></term>
    ///    <description type="data">String。ビジネスロジックを実行する実行器名を指定するのに使用します。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo.BizLogicType"/></term>
    ///    <description type="data">Type。ビジネスロジック名の送り先の型を表します。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo.BizLogicName"/></term>
    ///    <description type="data">String。WCFチャネルを構成する際のエンドポイント設定名として使用されます。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo.MethodName"/></term>
    ///    <description type="data">String。ビジネスロジックを呼び出す際のメソッド名として使用されます。</description>
    ///   </item>
    ///  </list>
    /// </remarks>
    /// <remarks>
    ///  <list type="table">
    ///   <listheader>
    ///    <term type="data"><b>宛先型</b></term>
    ///    <description type="data">宛先に指定できる型の一覧。</description>
    ///   </listheader>
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo"/></term>
    ///    <description type="data">変換宛先です。</description>
    ///   </item>
    ///  </list>
    ///  <list type="table">
    ///   <listheader>
    ///    <term type="data"><b>相互変換対応型</b></term>
    ///    <description type="data">相互変換ができる型の一覧。</description>
    ///   </listheader>
    ///   <item>
    ///    <term type="data"><see cref="Ixlazo.BizLogic.BizLogicInfo"/></term>
    ///    <description type="data">宛先の型と相互変換可能な型です。</description>
    ///   </item>
    ///   <item>
    ///    <term type="data"><see cref="System.String"/></term>
    ///    <description type="data">宛先の型と相互変換可能な型です。</description>
    ///   </item>
    ///  </list>
    /// </remarks>
    public class BizLogicInfoTypeConverter : InstantiableConverter
    {
        /// <summary>宛先にできる変換先の型を取得します。</summary>
        /// <value>宛先にできる変換先の型。</value>
        /// <returns>宛先にできる変換先の型。</returns>
        protected override Type TargetType
        {
            get { return typeof(BizLogicInfo); }
        }

        /// <summary>
        /// The order of these names must match the positions in the
        /// ExecutorName;BizLogicType;BizLogicName;MethodName text and the constructor parameter
        /// types below.
        /// </summary>
        protected override string[] CreatePropertyNames()
        {
            return new[]
            {
                "ExecutorName", "BizLogicType", "BizLogicName", "MethodName"
            };
        }

        /// <summary>
        /// This must line up one-to-one with the property names; the second item is converted to a
        /// Type, the others stay strings.
        /// </summary>
        protected override Type[] CreateConstructorParameterTypes()
        {
            return new[]
            {
                typeof(string),
                typeof(Type),
                typeof(string),
                typeof(string)
            };
        }
    }
}
