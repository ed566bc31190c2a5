using System;
using System.Reflection;
using System.Windows.Forms;
using Ixlazo.Reflection;

namespace Ixlazo.Windows.Forms
{
    /// <summary>
    /// <see cref="Form"/>に関する便利な機能を提供します。
    /// </summary>
    public static class FormUtility
    {
        /// <summary>
        /// <see cref="Form"/>に実装されている
        /// ViewDataを取得する。
        /// </summary>
        /// <param name="form">ビューを表示しているフォーム。</param>
        /// <returns>
        /// <see cref="Form"/>に実装されている
        /// ViewData。
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form" />が null 参照ですが、
        /// 値を受け入れません。
        /// </exception>
        public static object GetViewData(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            // Reads the property by name through reflection. Unlike TryGetViewData, it does not
            // first check that the property exists.
            return ReflectionUtility.GetPropertyValue(form, "ViewData");
        }

        /// <summary>
        /// <see cref="Form"/>に
        /// ViewDataが実装されているか確認する。
        /// </summary>
        /// <param name="form">ビューを表示しているフォーム。</param>
        /// <returns>
        /// <see cref="Form"/>にViewDataが実装されているかフラグ。
        /// 実装されていれば true。
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form" />が null 参照ですが、
        /// 値を受け入れません。
        /// </exception>
        public static bool HasViewData(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            // VisualInheritanceでなくても、適切なものだけ隠すため、
            // DeclaredOnly をつけた上で継承ツリーをたどる
            PropertyInfo viewDataProperty = null;
            // Walks from the most derived type toward object and stops at the first level that
            // declares ViewData. Searching one level at a time with DeclaredOnly avoids the
            // AmbiguousMatchException that GetProperty throws when a derived form hides ViewData
            // with "new".
            for (Type type = form.GetType(); 
                        (viewDataProperty == null) && (type != null); 
                        type = type.BaseType)
            {
                // Only public instance properties count. A non-public or static ViewData makes
                // HasViewData return false.
                viewDataProperty = type.GetProperty("ViewData",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            }

            return viewDataProperty != null;
        }

        /// <summary>
        /// <see cref="Form"/>に実装されている
        /// ViewDataを取得する。
        /// </summary>
        /// <param name="form">ビューを表示しているフォーム。</param>
        /// <returns>
        /// <para><see cref="Form"/>に実装されている
        /// ViewData。</para>
        /// <para><paramref name="form"/>に"ViewData"属性
        /// が存在しない場合は null。</para>
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form" />が null 参照ですが、
        /// 値を受け入れません。
        /// </exception>
        public static object TryGetViewData(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            // Returns null both when the property is missing and when its value is null, so
            // callers cannot tell the two cases apart.
            if(!HasViewData(form))
            {
                return null;
            }

            return GetViewData(form);
        }

        /// <summary>
        /// フォームのアセンブリ名を取得する。
        /// </summary>
        /// <param name="form">フォーム。</param>
        /// <returns>フォームのアセンブリ名。</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form" />が null 参照ですが、
        /// 値を受け入れません。
        /// </exception>
        public static AssemblyName GetFormAssemblyName(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            // Uses the assembly of the form's runtime type, so a form subclass defined in another
            // assembly yields that assembly's name.
            return form.GetType().Assembly.GetName();
        }
    }
}
