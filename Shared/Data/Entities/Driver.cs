/*
 * Named driver that a document can reference through DriverId.
 */
namespace Shared.Data.Entities;

public class Driver : Entity
{
    public string Name { get; set; } = string.Empty;
}
