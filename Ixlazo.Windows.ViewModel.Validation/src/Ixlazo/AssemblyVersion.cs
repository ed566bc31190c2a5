namespace Ixlazo
{
    /// <summary>
    /// Defines version managed by SVN.
    /// </summary>
    internal static class AssemblyVersion
    {
        /// <summary>
        /// SVN revision text embedded in source code.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Do not change since setting for replace keyword is included in SVN.
        /// </para>
        /// </remarks>
        internal const string SvnRevisionText = "$Revision: 5171 $";
    }
}
