/*
 * Holds the four values that identify one business logic call: the executor name, the type that
 * declares the method, the logic name and the method name. Each is a plain settable property with
 * a designer property editor attached, and the class carries its own type converter. ToString
 * lists all four with labels. CreateClone copies them out of another object whose type
 * DesignTimeUtility.EqualsType accepts as BizLogicInfo, reading each one by name through
 * reflection instead of casting, so the source only needs properties with these names.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Ixlazo.ComponentModel;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.BizLogic
{
    /// <summary>
    /// 実行するビジネスロジックを識別するために必要な情報をまとめたクラス。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(BizLogicInfoTypeConverter))]
    public class BizLogicInfo
    {
        /// <summary>
        /// 新しいインスタンスを生成する。
        /// </summary>
        public BizLogicInfo()
        {
        }

        /// <summary>
        /// 新しいインスタンスを生成する。ビジネスロジック実行クラスの
        /// 名前、実行するメソッドが属している型、メソッド名を指定する。
        /// </summary>
        /// <param name="executorName">ビジネスロジック実行クラスの名前</param>
        /// <param name="bizLogicType">実行するメソッドが属している型</param>
        /// <param name="bizLogicName">ビジネスロジック名</param>
        /// <param name="methodName">メソッド名</param>
        public BizLogicInfo(
            string executorName, Type bizLogicType, string bizLogicName, string methodName)
        {
            // No argument is checked, so any of the four may be null; the BizLogicType remark
            // expects null when no type information is available.
            ExecutorName = executorName;
            BizLogicType = bizLogicType;
            BizLogicName = bizLogicName;
            MethodName = methodName;
        }

        /// <summary>
        /// ビジネスロジック実行クラスの名前を取得または設定する。
        /// </summary>
        [Editor(
            "Ixlazo.BizLogic.Design.BizLogicInfoPropertyEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public string ExecutorName
        {
            get;
            set;
        }

        /// <summary>
        /// 実行するメソッドが属している型を取得または設定する。
        /// </summary>
        /// <remarks>プロパティエディタによって値が設定されるのため、型の
        /// 情報がない場合は設定しないかnullを設定すること。</remarks>
        [Editor(
            "Ixlazo.BizLogic.Design.BizLogicInfoPropertyEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public Type BizLogicType
        {
            get;
            set;
        }

        /// <summary>
        /// ビジネスロジック名を取得または設定する。
        /// </summary>
        [Editor(
                   "Ixlazo.BizLogic.Design.BizLogicInfoPropertyEditor, Ixlazo.Design",
                   typeof(UITypeEditor))]
        public string BizLogicName
        {
            get;
            set;
        }

        /// <summary>
        /// メソッド名を取得または設定する。
        /// </summary>
        [Editor(
            "Ixlazo.BizLogic.Design.BizLogicInfoPropertyEditor, Ixlazo.Design",
            typeof(UITypeEditor))]
        public string MethodName
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="BizLogicInfo"/>クラスの文字列表現を返す。
        /// </summary>
        /// <returns><see cref="BizLogicInfo"/>クラスの文字列表現</returns>
        /// <remarks>この文字列表現は、<see cref="BizLogicInfo"/>クラスに
        /// 保持しているすべての情報と、その項目名を含む。</remarks>
        public override string ToString()
        {
            // Example: with executor "E", a null type, name "N" and method "M", the result is
            // "ExecutorName=E, Type=, Name=N, Method=M". A null value formats as empty text, and a
            // Type prints its own ToString.
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("ExecutorName={0}", ExecutorName);
            builder.AppendFormat(", Type={0}", BizLogicType);
            builder.AppendFormat(", Name={0}", BizLogicName);
            builder.AppendFormat(", Method={0}", MethodName);

            return builder.ToString();
        }

        /// <summary>
        /// ビジネスロジック情報のクローンを作成する。
        /// </summary>
        /// <param name="value">クローンを作成するビジネスロジック情報</param>
        /// <returns>クローンのビジネスロジック情報</returns>
        public static BizLogicInfo CreateClone(object value)
        {
            // A null source gives a null clone rather than an exception.
            if (value == null)
            {
                return null;
            }

            Type valueType = value.GetType();
            // The type test uses DesignTimeUtility.EqualsType rather than is or ==. On a mismatch
            // it throws ArgumentException, names value as the parameter, and puts both types and
            // their hash codes in the message.
            if (!DesignTimeUtility.EqualsType(typeof(BizLogicInfo), valueType))
            {
                throw new ArgumentException(
                    MessageResources.ErrorDesignDataConversionFailed.GetMessage(
                                         valueType, valueType.GetHashCode(),
                                         typeof(BizLogicInfo),
                                         typeof(BizLogicInfo).GetHashCode()),
                    "value");
            }

            // Each property is read by name and converted with as, so a value that is not a
            // string, or not a Type for BizLogicType, becomes null in the clone instead of
            // failing.
            return new BizLogicInfo()
            {
                ExecutorName =
                    ReflectionUtility.GetPropertyValue(value, "ExecutorName") as string,
                BizLogicName =
                    ReflectionUtility.GetPropertyValue(value, "BizLogicName") as string,
                BizLogicType =
                    ReflectionUtility.GetPropertyValue(value, "BizLogicType") as Type,
                MethodName =
                    ReflectionUtility.GetPropertyValue(value, "MethodName") as string
            };
        }
    }
}
