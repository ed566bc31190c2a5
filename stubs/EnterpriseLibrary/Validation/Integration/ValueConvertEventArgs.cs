// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration
{
    /// <summary>
    /// Carries a raw value to convert to the validated member's type (the project's proxy converts none).
    /// </summary>
    public class ValueConvertEventArgs : EventArgs
    {
    }
}
