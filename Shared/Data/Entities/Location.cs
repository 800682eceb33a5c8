/*
 * Place in a parent tree; HasStock marks the locations that hold stock.
 */
namespace Shared.Data.Entities;

public class Location : Entity
{
    public string Name { get; set; } = string.Empty;
    public bool HasStock { get; set; }
    public Guid? ParentId { get; set; }
    public Location? Parent { get; set; }
}
