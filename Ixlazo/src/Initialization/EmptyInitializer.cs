using Ixlazo.Properties;

namespace Ixlazo.Initialization
{
	/// <summary>
	/// <see cref="IInitializer"/>の空の実装を行います。
	/// </summary>
	/// <remarks>
	/// 基本動作は<see cref="InitializerBase"/>を参照してください。
	/// </remarks>
	public sealed class EmptyInitializer : InitializerBase
	{ }
}
