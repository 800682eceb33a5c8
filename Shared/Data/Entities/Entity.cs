namespace Shared.Data.Entities;

/// <summary>
/// Every stored entity has a Guid key that stays null until it is saved.
/// </summary>
public abstract class Entity
{
    public Guid? Id { get; set; }
}
