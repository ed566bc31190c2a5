/*
 * Declares copying into an existing object or into a new one of a given type, guided by mapping
 * info.
 */
using System;
namespace Ixlazo.DataCopy
{
    public interface IDataCopyFlowController
    {
        void Copy(object source, object destination, IMappingInfo mapping);
        object CreateCopy(object source, Type destinationType, IMappingInfo mapping);

        IDataCopyContext CreateCopyContext();
    }
}
