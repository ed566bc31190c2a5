/*
 * Marks a form class with its screen ID string. A class can carry only one, and subclasses do not
 * inherit it.
 */
using System;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// フォームの画面IDを指定する属性クラスです。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ScreenIdAttribute : Attribute
    {
        /// <summary>
        /// 指定された画面IDをもつScreenIdAttributeクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="screenId">フォームの画面ID</param>
        public ScreenIdAttribute(string screenId)
        {
            // The ID is stored as given; null and empty values are not rejected.
            ScreenId = screenId;
        }

        /// <summary>
        /// フォームの画面IDを取得します。
        /// </summary>
        public string ScreenId
        {
            get;
            private set;
        }
    }
}
