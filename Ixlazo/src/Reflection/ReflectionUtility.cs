/*
 * Reflection helpers used by the rest of the library: finding a list's element type, a type's
 * default value, invoking methods and reading or writing properties by name, comparing types while
 * ignoring generic arguments, and telling whether a method is an event or property accessor. The
 * name-based InvokeMethod resolves a MethodInfo and hands it to the MethodInfo overload, which
 * unwraps TargetInvocationException. GetPropertyValue and SetPropertyValue share GetProperty's
 * walk up the base chain. The accessor checks go through FindProperty, and all of them match
 * methods with IsSameMethod rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixlazo.ExceptionHandling;

namespace Ixlazo.Reflection
{
    /// <summary>
    /// リフレクションのユーティリティクラスです。
    /// </summary>
    public static class ReflectionUtility
    {
        /// <summary>
        /// リストの要素の型を取得します。
        /// </summary>
        /// <param name="listType">配列、<see cref="IList{T}"/> またはインデクサを持つリストの型。</param>
        /// <returns>要素の型。型を特定できない場合は <see cref="object"/>。</returns>
        public static Type GetListElementType(Type listType)
        {
            ArgumentChecker.CheckNotNull("listType", listType);
            // Arrays answer directly, whatever their rank; for example string[] and int[,] give
            // string and int.
            if (listType.IsArray)
            {
                return listType.GetElementType();
            }

            List<Type> types = new List<Type>(listType.GetInterfaces());
            // The type itself goes first because GetInterfaces on an interface does not list that
            // interface; this is what makes typeof(IList<string>) give string.
            types.Insert(0, listType);
            // The first IList<> in this list wins, so a class that implements IList<> for two type
            // arguments gets whichever GetInterfaces returns first.
            foreach (Type type in types)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }

            // A type with no IList<> falls back to a public indexer named Item that takes one int;
            // ArrayList's indexer, for example, gives object.
            PropertyInfo indexer = listType.GetProperty("Item", new Type[] { typeof(int) });
            return indexer != null ? indexer.PropertyType : typeof(object);
        }

        /// <summary>
        /// 型の既定値を取得します。
        /// </summary>
        /// <param name="type">型。</param>
        /// <returns>値型の場合は既定のインスタンス、参照型の場合は null。</returns>
        public static object GetDefaultValue(Type type)
        {
            ArgumentChecker.CheckNotNull("type", type);
            // A boxed zeroed instance, e.g. 0 for int; for a Nullable<T> such as int? the boxed
            // empty value is null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// メソッドを呼び出します。
        /// </summary>
        /// <param name="target">呼び出し対象のインスタンス。静的メソッドの場合は null。</param>
        /// <param name="method">呼び出すメソッド。</param>
        /// <param name="args">引数。</param>
        /// <returns>メソッドの戻り値。</returns>
        /// <remarks>
        /// メソッド内で発生した例外は <see cref="TargetInvocationException"/> で包まず、
        /// スタックトレースを引き継いだ元の例外をスローします。
        /// </remarks>
        public static object InvokeMethod(object target, MethodInfo method, params object[] args)
        {
            ArgumentChecker.CheckNotNull("method", method);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Only TargetInvocationException is unwrapped; exceptions raised by Invoke itself,
                // such as a wrong argument count, propagate as they are. SaveStackTrace runs
                // before the rethrow, which would otherwise restart the inner exception's trace
                // here.
                ExceptionUtility.SaveStackTrace(ex.InnerException);
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// 名前を指定してパブリックなインスタンスメソッドを呼び出します。
        /// </summary>
        /// <param name="target">呼び出し対象のインスタンス。</param>
        /// <param name="methodName">メソッド名。</param>
        /// <param name="args">引数。</param>
        /// <returns>メソッドの戻り値。</returns>
        /// <exception cref="MissingMethodException">メソッドが見つからない場合。</exception>
        public static object InvokeMethod(object target, string methodName, params object[] args)
        {
            ArgumentChecker.CheckNotNull("target", target);
            ArgumentChecker.CheckNotNull("methodName", methodName);
            // An explicit null params array is treated as no arguments, and this array, not args,
            // is passed on below.
            object[] arguments = args ?? new object[0];
            Type[] types = new Type[arguments.Length];
            for (int i = 0; i < arguments.Length; i++)
            {
                // Argument runtime types choose the overload; a null argument is looked up as
                // object, so it matches only a parameter declared as object. For example,
                // Foo(string) called with null ends in MissingMethodException.
                types[i] = arguments[i] == null ? typeof(object) : arguments[i].GetType();
            }
            // This overload of GetMethod searches public methods only, so non-public members are
            // never found by name.
            MethodInfo method = target.GetType().GetMethod(methodName, types);
            if (method == null)
            {
                throw new MissingMethodException(target.GetType().FullName, methodName);
            }
            return InvokeMethod(target, method, arguments);
        }

        /// <summary>
        /// パブリックなインスタンスプロパティの値を取得します。
        /// </summary>
        /// <param name="target">対象のインスタンス。</param>
        /// <param name="propertyName">プロパティ名。</param>
        /// <returns>プロパティの値。</returns>
        /// <exception cref="MissingMemberException">プロパティが見つからない場合。</exception>
        public static object GetPropertyValue(object target, string propertyName)
        {
            // The null index argument reads the property as non-indexed.
            return GetProperty(target, propertyName).GetValue(target, null);
        }

        /// <summary>
        /// パブリックなインスタンスプロパティに値を設定します。
        /// </summary>
        /// <param name="target">対象のインスタンス。</param>
        /// <param name="propertyName">プロパティ名。</param>
        /// <param name="value">設定する値。</param>
        /// <exception cref="MissingMemberException">プロパティが見つからない場合。</exception>
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            GetProperty(target, propertyName).SetValue(target, value, null);
        }

        /// <summary>
        /// パブリックなインスタンスプロパティを取得します。
        /// </summary>
        /// <param name="target">対象のインスタンス。</param>
        /// <param name="propertyName">プロパティ名。</param>
        /// <returns>プロパティ。</returns>
        private static PropertyInfo GetProperty(object target, string propertyName)
        {
            ArgumentChecker.CheckNotNull("target", target);
            ArgumentChecker.CheckNotNull("propertyName", propertyName);
            // Searched one level at a time from the most derived type, so a property hidden with
            // "new" gives the derived one instead of an AmbiguousMatchException.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // DeclaredOnly limits each step to one class level, and Public skips non-public
                // members, so a search passes a private property on a derived class and goes on to
                // a public one of the same name in a base class.
                PropertyInfo property = type.GetProperty(propertyName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property;
                }
            }
            // The message names the runtime type of target, not the class where the search ended.
            throw new MissingMemberException(target.GetType().FullName, propertyName);
        }

        /// <summary>
        /// ジェネリック型の型引数を無視して、2 つの型が同じかどうかを判定します。
        /// </summary>
        /// <param name="type1">比較する型 (ジェネリック型定義も可)。</param>
        /// <param name="type2">比較する型 (ジェネリック型定義も可)。</param>
        /// <returns>型引数を除いて同じ型の場合は true。</returns>
        /// <example><c>IsSameIgnoreGenericParameter(typeof(Nullable&lt;&gt;), typeof(int?))</c> は true。</example>
        public static bool IsSameIgnoreGenericParameter(Type type1, Type type2)
        {
            ArgumentChecker.CheckNotNull("type1", type1);
            ArgumentChecker.CheckNotNull("type2", type2);
            // For example, List<int> and List<string> both reduce to List<>, giving true; int[] is
            // not generic and stays int[], so comparing it with List<int> gives false.
            return GetDefinition(type1) == GetDefinition(type2);
        }

        /// <summary>
        /// ジェネリック型の型引数を無視して、<paramref name="type"/> が <paramref name="baseType"/> の派生クラスかどうかを判定します。
        /// </summary>
        /// <param name="type">判定する型。</param>
        /// <param name="baseType">基本クラスの型 (ジェネリック型定義も可)。</param>
        /// <returns>型引数を除いて <paramref name="baseType"/> を基本クラスに持つ場合は true。同じ型の場合は false。</returns>
        public static bool IsSubclassIgnoreGenericParameter(Type type, Type baseType)
        {
            ArgumentChecker.CheckNotNull("type", type);
            ArgumentChecker.CheckNotNull("baseType", baseType);
            Type definition = GetDefinition(baseType);
            // The loop starts at BaseType, so a type never counts as its own subclass, and only
            // the class chain is checked, never interfaces. For example, class MyList : List<int>
            // with baseType List<> matches at List<int>, but List<int> itself reaches only object
            // and returns false.
            for (Type current = type.BaseType; current != null; current = current.BaseType)
            {
                if (GetDefinition(current) == definition)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ジェネリック型の場合はジェネリック型定義を、それ以外はその型自身を返します。
        /// </summary>
        private static Type GetDefinition(Type type)
        {
            // IsGenericType is true for open definitions and constructed types alike, so
            // typeof(Nullable<>) maps to itself and int? maps to Nullable<>.
            return type.IsGenericType ? type.GetGenericTypeDefinition() : type;
        }

        /// <summary>
        /// メソッドがイベントの add/remove アクセサかどうかを判定します。
        /// </summary>
        /// <param name="method">メソッド。</param>
        /// <returns>イベントのアクセサの場合は true。</returns>
        public static bool IsEvent(MethodInfo method)
        {
            ArgumentChecker.CheckNotNull("method", method);
            // Only events declared on the method's own declaring type are scanned; passing true
            // includes non-public accessors.
            foreach (EventInfo eventInfo in method.DeclaringType.GetEvents(AllMembers))
            {
                if (IsSameMethod(method, eventInfo.GetAddMethod(true)) || IsSameMethod(method, eventInfo.GetRemoveMethod(true)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// メソッドがプロパティの get/set アクセサかどうかを判定します。
        /// </summary>
        /// <param name="method">メソッド。</param>
        /// <returns>プロパティのアクセサの場合は true。</returns>
        public static bool IsProperty(MethodInfo method)
        {
            return GetPropertyName(method) != null;
        }

        /// <summary>
        /// メソッドがプロパティの get アクセサかどうかを判定します。
        /// </summary>
        /// <param name="method">メソッド。</param>
        /// <returns>プロパティの get アクセサの場合は true。</returns>
        public static bool IsGetProperty(MethodBase method)
        {
            PropertyInfo property = FindProperty(method);
            // A set accessor, or a method that is no accessor, gives false.
            return property != null && IsSameMethod(method, property.GetGetMethod(true));
        }

        /// <summary>
        /// プロパティのアクセサからプロパティ名を取得します。
        /// </summary>
        /// <param name="method">プロパティの get/set アクセサ。</param>
        /// <returns>プロパティ名。アクセサでない場合は null。</returns>
        public static string GetPropertyName(MethodBase method)
        {
            PropertyInfo property = FindProperty(method);
            return property == null ? null : property.Name;
        }

        /// <summary>
        /// アクセサを持つプロパティを検索します。
        /// </summary>
        private static PropertyInfo FindProperty(MethodBase method)
        {
            ArgumentChecker.CheckNotNull("method", method);
            // Methods without the special-name flag return at once, so an ordinary method that
            // happens to be named get_X is never scanned for.
            if (!method.IsSpecialName)
            {
                return null;
            }
            // AllMembers includes static and non-public properties, so their accessors are
            // recognised too.
            foreach (PropertyInfo property in method.DeclaringType.GetProperties(AllMembers))
            {
                if (IsSameMethod(method, property.GetGetMethod(true)) || IsSameMethod(method, property.GetSetMethod(true)))
                {
                    return property;
                }
            }
            return null;
        }

        /// <summary>
        /// 2 つのメソッドが同じ宣言を指すかどうかを判定します (取得元の型の違いは無視します)。
        /// </summary>
        private static bool IsSameMethod(MethodBase method, MethodBase other)
        {
            // Metadata token plus module identifies a declaration even when the two MethodInfo
            // objects came through different reflected types, where reference equality would fail.
            // The module is compared because tokens are unique only within one module, and a null
            // other covers a property or event that lacks that accessor.
            return other != null && method.MetadataToken == other.MetadataToken && method.Module == other.Module;
        }

        /// <summary>
        /// 宣言されたすべてのメンバを検索する <see cref="BindingFlags"/>。
        /// </summary>
        private const BindingFlags AllMembers =
            BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    }
}
