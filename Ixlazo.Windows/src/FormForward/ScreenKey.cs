/*
 * Identifies a screen by a group name and an id, given directly or read from attributes on a form
 * type. Each attribute is looked up separately, and a missing one leaves that part null instead of
 * failing.
 */
using System;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面グループ名と画面IDの組で画面を識別するキーです。
    /// </summary>
    public struct ScreenKey
    {
        /// <summary>
        /// 画面グループ名と画面IDを指定して、<see cref="ScreenKey"/>を初期化します。
        /// </summary>
        /// <param name="screenGroupName">画面グループ名。</param>
        /// <param name="screenId">画面ID。</param>
        public ScreenKey(string screenGroupName, string screenId)
            : this()
        {
            // The this() call above zero-fills the struct, which is needed before its
            // auto-property setters can be used in the constructor.
            ScreenGroupName = screenGroupName;
            ScreenId = screenId;
        }

        /// <summary>
        /// 画面グループ名を取得します。
        /// </summary>
        public string ScreenGroupName { get; private set; }

        /// <summary>
        /// 画面IDを取得します。
        /// </summary>
        public string ScreenId { get; private set; }

        /// <summary>
        /// フォームの型に付けられた<see cref="ScreenGroupNameAttribute"/>と<see cref="ScreenIdAttribute"/>から
        /// <see cref="ScreenKey"/>を作成します。属性がない部分は null です。
        /// </summary>
        /// <param name="formType">フォームの型。</param>
        /// <returns>フォームの画面キー。</returns>
        public static ScreenKey FromFormType(Type formType)
        {
            ArgumentChecker.CheckNotNull("formType", formType);

            // Attribute.GetCustomAttribute returns null when the attribute is absent, including
            // attributes inherited from base types.
            ScreenGroupNameAttribute group = (ScreenGroupNameAttribute)Attribute.GetCustomAttribute(
                formType, typeof(ScreenGroupNameAttribute));
            ScreenIdAttribute id = (ScreenIdAttribute)Attribute.GetCustomAttribute(
                formType, typeof(ScreenIdAttribute));
            return new ScreenKey(
                (group == null) ? null : group.GroupName,
                (id == null) ? null : id.ScreenId);
        }

        /// <summary>
        /// "画面グループ名/画面ID" の形式の文字列を返します。
        /// </summary>
        /// <returns>画面キーを表す文字列。</returns>
        public override string ToString()
        {
            // A null part joins as empty text: a key with only id "A" gives "/A", and a default
            // key gives "/".
            return ScreenGroupName + "/" + ScreenId;
        }
    }
}
