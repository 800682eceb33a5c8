/*
 * Handling unit with a type key, a counter and a label code.
 */
namespace Shared.Data.Entities;

public class HandlingUnit : Entity
{
    public Guid? HandlingUnitTypeId { get; set; }
    public int Counter { get; set; }
    public string LabelCode { get; set; } = string.Empty;
}
