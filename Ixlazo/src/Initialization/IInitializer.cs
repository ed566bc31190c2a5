/*
 * Declares boot initialization, full initialization and termination, with a state flag for each
 * and one for termination errors.
 */
namespace Ixlazo.Initialization
{
    public interface IInitializer
    {
        bool InitializedForBoot { get; }
        bool Initialized { get; }
        bool Terminated { get; }
        bool TerminationErrorOccurred { get; }
        void InitializeForBoot();
        void Initialize();
        void Terminate();
    }
}
