/*
 * Base type converter that lets designer serialization rebuild an instance of a target type,
 * chosen by the subclass, through a constructor call. When asked for an InstanceDescriptor,
 * ConvertTo checks the value against TargetType by walking its base type chain. It then looks up
 * the public constructor whose parameter types come from CreateConstructorParameterTypes and pairs
 * it with values read by reflection from the properties named by CreatePropertyNames, in that
 * order. The same name list orders the properties returned by GetProperties. Both lists are built
 * on first use and cached per converter instance, so a subclass must keep the name order aligned
 * with the constructor's parameter order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.ComponentModel
{
    /// <summary>
    /// 変換先をインスタンス化可能なクラスにするコンバータ基底クラス。
    /// </summary>
    public abstract class InstantiableConverter : TypeConverter
    {
        /// <summary>
        /// Cached results of CreatePropertyNames and CreateConstructorParameterTypes; each stays
        /// null until the first read through PropertyNames or ConstructorParameterTypes.
        /// </summary>
        private string[] _propertyNames;
        private Type[] _constructorParameterTypes;

        /// <summary>
        /// 変換先の型を取得する。
        /// </summary>
        protected abstract Type TargetType
        {
            get;
        }


        /// <summary>
        /// プロパティ名の一覧を作成する。
        /// </summary>
        /// <returns>プロパティ名の一覧</returns>
        protected abstract string[] CreatePropertyNames();



        /// <summary>
        /// コンストラクタの引数型の一覧を作成する。
        /// </summary>
        /// <returns>コンストラクタの引数型の一覧</returns>
        protected abstract Type[] CreateConstructorParameterTypes();




        /// <summary>
        /// このコンバータが、オブジェクトを指定した型に変換できる場合は true 
        /// を返す。
        /// </summary>
        /// <param name="context">型変換要求に関する追加コンテキスト</param>
        /// <param name="destinationType">変換先の型</param>
        /// <returns>変換できる場合は true、それ以外の場合は false</returns>
        public override bool CanConvertTo(
            ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor is reported as convertible whatever the context; every other
            // destination type falls back to the base TypeConverter rules.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            else
            {
                return base.CanConvertTo(context, destinationType);
            }

        }

        /// <summary>
        /// 指定したオブジェクトを、このコンバータの型から指定した型に変換する。
        /// </summary>
        /// <param name="context">書式設定コンテキスト</param>
        /// <param name="culture">CultureInfo クラスにより、ロケール固有の方法で表される現在の文化情報</param>
        /// <param name="value">変換するオブジェクト</param>
        /// <param name="destinationType">value を変換するオブジェクトの type</param>
        /// <returns>変換後のオブジェクト</returns>
        public override object ConvertTo(
            ITypeDescriptorContext context, 
            CultureInfo culture,
            object value, Type destinationType)
        {
            // A descriptor is built only when all three conditions hold. A null value, a value
            // outside TargetType's hierarchy, or another destination type goes to the base
            // converter. The constructor is looked up on the value's runtime type, which may be a
            // subclass of TargetType.
            if ((value != null)
                && IsInstanceOfType(value)
                && 
                (destinationType == typeof(InstanceDescriptor)))
            {
                ConstructorInfo info = GetConstructor(value.GetType());
                return new InstanceDescriptor(info,
                        GetConstructorParameterValues(value));
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        /// <summary>
        /// このオブジェクトが
        /// <see cref="TypeConverter.GetProperties(ITypeDescriptorContext, Object, Attribute[])"/>
        /// メソッドをサポートするかどうかを返す。
        /// </summary>
        /// <param name="context">型変換要求に関する追加コンテキスト</param>
        /// <returns>常に<c>true</c></returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }


        /// <summary>
        /// 変換先の型の、指定した属性を持つプロパティのコレクションを取得する。
        /// </summary>
        /// <param name="context">型変換要求に関する追加コンテキスト</param>
        /// <param name="value">プロパティを取得する対象のオブジェクト</param>
        /// <param name="attributes">フィルターを使って渡す Attribute の配列</param>
        /// <returns>プロパティ名の順に並べ替えた PropertyDescriptorCollection</returns>
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // valueを使う必要はない
            return TypeDescriptor.GetProperties(
                TargetType, attributes).Sort(PropertyNames);
        }



        /// <summary>
        /// 指定したオブジェクトが変換先の型のインスタンスであるかどうかを
        /// 判定する。
        /// </summary>
        /// <param name="value">判定するオブジェクト</param>
        /// <returns>変換先の型のインスタンスである場合は、true。それ以外の場合は false</returns>
        protected bool IsInstanceOfType(object value)
        {
            // value must not be null, since GetType is called on it directly.
            Type valueType = value.GetType();

            // Walks from the value's own type up through BaseType until it reaches null, so
            // subclasses count but interfaces are never tested. Example: for a value of type C,
            // where C derives from B and B derives from TargetType, the loop tests C, then B, then
            // TargetType, and returns true.
            for (Type type = valueType; type != null; type = type.BaseType)
            {
                if (DesignTimeUtility.EqualsType(TargetType, type))
                {
                    return true;
                }
            }
            return false;
        }

        private string[] PropertyNames
        {
            get
            {
                // CreatePropertyNames runs only while the cache is null, so whatever it would
                // return later is never seen by this converter instance.
                if (_propertyNames == null)
                {
                    _propertyNames = CreatePropertyNames();
                }

                return _propertyNames;
            }
        }

        private Type[] ConstructorParameterTypes
        {
            get
            {
                if (_constructorParameterTypes == null)
                {
                    _constructorParameterTypes =
                        CreateConstructorParameterTypes();
                }

                return _constructorParameterTypes;
            }
        }


        /// <summary>
        /// コンストラクタの引数に使用する値を取得する。
        /// </summary>
        /// <param name="value">値を取得するインスタンス</param>
        /// <returns>複数の値（コンストラクタの引数やプロパティで使用する値）</returns>
        protected virtual object[] GetConstructorParameterValues(object value)
        {
            // One value per property name, in list order, becomes the constructor argument list,
            // so it has to line up with the constructor's parameters. Example: names { "A", "B" }
            // yield { value.A, value.B }.
            object[] values = new object[PropertyNames.Length];
            for (int i = 0; i < PropertyNames.Length; i++)
            {
                values[i] =
                    ReflectionUtility.GetPropertyValue(value, PropertyNames[i]);
            }

            return values;
        }

        /// <summary>
        /// 型変換を行うコンストラクタの情報を取得する。
        /// </summary>
        /// <param name="inputType">取得対象の型</param>
        /// <returns>コンストラクタの情報</returns>
        protected virtual ConstructorInfo GetConstructor(Type inputType)
        {
            // Type.GetConstructor with a Type array matches only a public instance constructor
            // with exactly these parameter types. When none exists, MissingMemberException reports
            // the type's full name.
            ConstructorInfo info =
                inputType.GetConstructor(ConstructorParameterTypes);
            if (info == null)
            {
                throw new MissingMemberException(inputType.FullName);
            }
            return info;
        }
    }
}
