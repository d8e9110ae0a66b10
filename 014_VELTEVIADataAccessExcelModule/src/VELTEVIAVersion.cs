/*
 * Enumerates version values; Unknown comes first, so it is the enum's default zero value.
 */
namespace VELTEVIA.DataAccess.ExcelModule
{
    public enum VELTEVIAVersion
    {
        Unknown,
        Version2_00,
        Version2_02,
        Version3_0,
        Version3_1,
        Version4_0
    }
}
