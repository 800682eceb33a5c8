namespace Shared.Util;

public static class SupplierUtil
{
    /// <summary>
    /// The relations that a supplier is loaded with before it is changed and stored again.
    /// </summary>
    public static readonly string[] Includes = ["SupplierProductTypes", "SupplierLayingHouses"];
}
