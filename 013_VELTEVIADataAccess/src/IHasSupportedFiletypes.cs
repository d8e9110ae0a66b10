/*
 * Lets loaders and importers report which file types they handle.
 */
namespace VELTEVIA.DataAccess
{
    public interface IHasSupportedFiletypes
    {
        FiletypeDescriptor[] GetSupportedFiletypes();
    }
}
