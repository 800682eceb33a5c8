/*
 * Unit of measure by name, used on document line allocations.
 */
namespace Shared.Data.Entities;

public class UOM : Entity
{
    public string Name { get; set; } = string.Empty;
}
