using System;
using System.Reflection;
using System.Text;

namespace Ixlazo.ComponentModel
{
    /// <summary>
    /// デザイン時に使用するユーティリティクラスです。
    /// </summary>
    public static class DesignTimeUtility
    {
        /// <summary>
        /// 指定されたクラス情報が等価かどうかを調べます。
        /// </summary>
        /// <param name="type1">クラス情報。</param>
        /// <param name="type2">クラス情報。</param>
        /// <returns>クラス情報が等価なら true、異なるなら false。</returns>
        public static bool EqualsType(Type type1, Type type2)
        {
            // Types match by full name and assembly full name, not by reference, so the same type
            // loaded twice, for example in different load contexts, still counts as equal. Null on
            // either side gives false.
            return type1 != null
                && type2 != null
                && string.Equals(type1.FullName, type2.FullName)
                && string.Equals(type1.Assembly.FullName, type2.Assembly.FullName);
        }

        /// <summary>
        /// 指定されたアセンブリ情報が等価かどうかを判断します。
        /// </summary>
        /// <param name="assemblyName1">アセンブリ情報。</param>
        /// <param name="assemblyName2">アセンブリ情報。</param>
        /// <returns>アセンブリが等価なら true、 そうでないなら false。</returns>
        public static bool EqualsAssembly(AssemblyName assemblyName1, AssemblyName assemblyName2)
        {
            // Compares full display names, so version, culture and public key token all have to
            // match.
            return assemblyName1 != null
                && assemblyName2 != null
                && string.Equals(assemblyName1.FullName, assemblyName2.FullName);
        }

        /// <summary>
        /// 指定したアセンブリが Microsoft 社謹製のアセンブリか調べます。
        /// </summary>
        /// <param name="assemblyName">アセンブリ。</param>
        /// <returns>謹製アセンブリの場合は true 、そうでない場合は false 。</returns>
        public static bool IsMicrosoftAssembly(this AssemblyName assemblyName)
        {
            if (assemblyName == null)
                return false;
            // The token is turned into lowercase hex, two digits per byte, so it can be compared
            // with the literals below.
            string publicKeyToken = ToHex(assemblyName.GetPublicKeyToken());
            return string.Equals("b77a5c561934e089", publicKeyToken)
                || string.Equals("b03f5f7f11d50a3a", publicKeyToken);
        }
        /// <summary>
        /// 指定したアセンブリが Ixlazo.NET 謹製のアセンブリか調べます。
        /// </summary>
        /// <param name="assemblyName">アセンブリ。</param>
        /// <returns>謹製アセンブリの場合は true 、そうでない場合は false 。</returns>
        public static bool IsIxlazoAssembly(this AssemblyName assemblyName)
        {
            if (assemblyName == null)
                return false;
            // An unsigned assembly has no token and yields an empty string, which matches none of
            // the literals.
            string publicKeyToken = ToHex(assemblyName.GetPublicKeyToken());
            return string.Equals("fea7515018788bf7", publicKeyToken)
                || string.Equals("38ad4c3cbfb477d8", publicKeyToken);
        }

        /// <summary>
        /// 指定したアセンブリがMicrosoft Enterprise Library 謹製のアセンブリか調べます。
        /// </summary>
        /// <param name="assemblyName">アセンブリ。</param>
        /// <returns>Microsoft Enterprise Library 謹製アセンブリの場合は true 、そうでない場合は false 。</returns>
        public static bool IsMicrosoftEnterpriseLibraryAssembly(this AssemblyName assemblyName)
        {
            if (assemblyName == null)
                return false;
            string publicKeyToken = ToHex(assemblyName.GetPublicKeyToken());
            // Only this one token counts as a match.
            return string.Equals("31bf3856ad364e35", publicKeyToken);
        }

        /// <summary>
        /// 指定したバイト配列を16進数文字列に変換します。
        /// </summary>
        /// <param name="bytes">バイト配列。</param>
        /// <returns>変換された16進数文字列。</returns>
        private static string ToHex(byte[] bytes)
        {
            // Null gives an empty string rather than an exception.
            StringBuilder sb = new StringBuilder();
            if (bytes == null)
                return sb.ToString();
            foreach (byte b in bytes)
            {
                // The x2 format writes lowercase and pads to two digits, for example 0x0A becomes
                // "0a".
                sb.AppendFormat("{0:x2}", b);
            }
            return sb.ToString();
        }
    }
}
