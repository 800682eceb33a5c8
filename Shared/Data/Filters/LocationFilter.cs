namespace Shared.Data.Filters;

/// <summary>
/// Null members do not filter.
/// </summary>
public class LocationFilter
{
    public bool? HasStock { get; set; }
    public Guid? ParentId { get; set; }
}
