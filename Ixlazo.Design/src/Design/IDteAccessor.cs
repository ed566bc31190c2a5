/*
 * Exposes the folder and name of the project currently selected in the IDE.
 */
namespace Ixlazo.Design
{
    public interface IDteAccessor
    {
        string CurrentProjectPath { get; }
        string CurrentProjectName { get; }
    }
}
