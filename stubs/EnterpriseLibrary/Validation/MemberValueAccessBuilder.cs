// Stand-in for Enterprise Library's validation application block, which no package registry serves here;
// written from the project's calls, with only the members the project uses.

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Supplies access to member values for validators that read other members.
    /// </summary>
    public abstract class MemberValueAccessBuilder
    {
    }

    /// <summary>
    /// <see cref="MemberValueAccessBuilder"/> that reads members through reflection.
    /// </summary>
    public sealed class ReflectionMemberValueAccessBuilder : MemberValueAccessBuilder
    {
        /// <summary>
        /// The shared instance.
        /// </summary>
        public static readonly ReflectionMemberValueAccessBuilder Instance = new ReflectionMemberValueAccessBuilder();

        private ReflectionMemberValueAccessBuilder()
        {
        }
    }
}
