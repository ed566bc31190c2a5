/*
 * Marks a form class with the screen group name used to associate screen names with forms. It is
 * allowed once per class and is not inherited by subclasses of the marked form.
 */
using System;
using Ixlazo.Utilities;

namespace Ixlazo.Windows.Forms.FormForward
{
    /// <summary>
    /// 画面名とフォームとの関連付けに使用する画面グループ名を指定する属性です。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class ScreenGroupNameAttribute : Attribute
    {
        #region プロパティ

        /// <summary>
        /// 画面グループ名を取得します。
        /// </summary>
        public string GroupName { get; private set; }

        #endregion

        #region インスタンス生成

        /// <summary>
        /// 画面グループ名を指定して、
        /// <see cref="ScreenGroupNameAttribute"/>のインスタンスを生成します。
        /// </summary>
        /// <param name="groupName">
        /// 画面グループ名です。
        /// </param>
        public ScreenGroupNameAttribute(string groupName)
        {
            // The name is stored unchecked, so null or empty is accepted.
            GroupName = groupName;
        }

        #endregion
    }
}
