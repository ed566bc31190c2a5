/*
 * Lists container kinds, with Unknown as the zero default value.
 */
namespace Ixlazo.Unity
{
    public enum UnityContainerType
    {
        Unknown,
        Log,
        Bootstrap,
        Framework,
        Application,
    }
}
