namespace Shared.Data.Filters;

/// <summary>
/// Keeps the suppliers of any of the product types; null does not filter.
/// </summary>
public class SupplierFilter
{
    public List<Guid>? ProductTypeIds { get; set; }
}
