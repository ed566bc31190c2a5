using System;
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// <see cref="FormInfo"/>に関する便利な機能を提供します。
    /// </summary>
    public static class FormInfoUtility
    {
        /// <summary>
        /// <see cref="FormInfo"/>を取得する。
        /// </summary>
        /// <param name="form">取得する<see cref="FormInfo"/>を管理している
        /// <see cref="Form"/>。</param>
        /// <returns><paramref name="form"/>に設定されている
        /// <see cref="FormInfo"/>。</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form"/>が null 参照です。
        /// </exception>
        public static FormInfo GetFormInfo(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            // A Tag that is null or is not a FormInfo yields null, not an exception.
            return form.Tag as FormInfo;
        }

        /// <summary>
        /// <see cref="FormInfo"/>を設定する。
        /// </summary>
        /// <remarks>
        /// 既存の<see cref="Form.Tag"/>プロパティに設定されているオブジェクトは<see cref="FormInfo"/>に
        /// 内包され、<see cref="RemoveFormInfo(Form)"/>を呼ぶことで復元されます。
        /// </remarks>
        /// <param name="form">設定する<see cref="FormInfo"/>を内包する
        /// <see cref="Form"/>。</param>
        /// <param name="info">設定する<see cref="FormInfo"/>。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form"/>または<paramref name="info"/>が null 参照です。
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="form"/>に既に<see cref="FormInfo"/>が設定されている場合。
        /// </exception>
        public static void SetFormInfo(Form form, FormInfo info)
        {
            ArgumentChecker.CheckNotNull("form", form);
            ArgumentChecker.CheckNotNull("info", info);
            
            // Only one FormInfo per form. A second call throws instead of wrapping one FormInfo
            // inside another.
            if (GetFormInfo(form) != null)
            {
                throw new InvalidOperationException();
            }

            // With no FormInfo present, GetTag returns the plain Tag. The tag is moved into
            // info.Tag so that RemoveFormInfo can restore it.
            object tag = GetTag(form);
            // A null tag leaves info.Tag untouched, so a Tag already set on the info is kept.
            if (tag != null)
            {
                info.Tag = tag;
            }
            // From here on Form.Tag holds the FormInfo. Code that needs the original tag must go
            // through GetTag and SetTag.
            form.Tag = info;
        }

        /// <summary>
        /// <see cref="FormInfo"/>を解除する。
        /// </summary>
        /// <param name="form"><see cref="FormInfo"/>の解除を行う<see cref="Form"/>。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form"/>が null 参照です。
        /// </exception>
        public static void RemoveFormInfo(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            FormInfo info = GetFormInfo(form);
            if (info != null)
            {
                // Restores the tag held in FormInfo.Tag, including any change made through SetTag
                // meanwhile. A form with no FormInfo is left unchanged.
                object tag = GetTag(form);
                form.Tag = tag;
            }
        }

        /// <summary>
        /// <see cref="Form.Tag"/>プロパティを取得する。
        /// </summary>
        /// <remarks>
        /// <see cref="FormInfo"/>に設定されたオブジェクトがある場合は、
        /// <see cref="FormInfo.Tag"/>に設定されたオブジェクトが返される。
        /// </remarks>
        /// <param name="form">設定されている<see cref="Form.Tag"/>プロパティを取得する
        /// <see cref="Form"/>。</param>
        /// <returns>取得された<see cref="Form.Tag"/>プロパティに設定されているオブジェクト。</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form"/>が null 参照です。
        /// </exception>
        public static object GetTag(Form form)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            object tag = form.Tag;
            FormInfo info = tag as FormInfo;
            // While a FormInfo is attached, reads go to the wrapped tag, so callers see the same
            // value as before SetFormInfo.
            if (info != null)
            {
                return info.Tag;
            }
            else
            {
                return tag;
            }
        }

        /// <summary>
        /// <see cref="Form.Tag"/>プロパティを設定する。
        /// </summary>
        /// <remarks>
        /// <see cref="FormInfo"/>に設定されたオブジェクトがある場合は、
        /// <see cref="FormInfo.Tag"/>にオブジェクトの設定が行われる。
        /// </remarks>
        /// <param name="form">設定する<see cref="Form.Tag"/>プロパティを管理している
        /// <see cref="Form"/>。</param>
        /// <param name="tag">設定オブジェクト</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="form"/>が null 参照です。
        /// </exception>
        public static void SetTag(Form form, object tag)
        {
            ArgumentChecker.CheckNotNull("form", form);
            
            object nowTag = form.Tag;
            FormInfo info = nowTag as FormInfo;
            // While a FormInfo is attached, writes go into it. Assigning form.Tag directly would
            // detach the FormInfo.
            if (info != null)
            {
                info.Tag = tag;
            }
            else
            {
                form.Tag = tag;
            }
        }
    }
}
