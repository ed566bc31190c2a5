/*
 * Marks an enum field with a display name that is fixed when the attribute is constructed and read
 * back through DisplayName.
 */
using System;

namespace Ixlazo.ComponentModel
{
    /// <summary>
    /// 列挙体に対し、表示名を指定します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class EnumDisplayNameAttribute : Attribute
    {
        /// <summary>
        /// 表示名を取得します。
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// <paramref name="displayName"/>を表示名とする新しい<see cref="EnumDisplayNameAttribute"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="displayName">表示名。</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="displayName"/>にnullを指定した場合。</exception>
        public EnumDisplayNameAttribute(string displayName)
        {
            // The null check runs before the assignment, and only this constructor sets
            // DisplayName, so DisplayName is never null on any instance.
            ArgumentChecker.CheckNotNull("displayName", displayName);
            DisplayName = displayName;
        }

    }
}
