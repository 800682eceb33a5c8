/*
 * Vehicle identified by model; a document references it through VehicleId.
 */
namespace Shared.Data.Entities;

public class Vehicle : Entity
{
    public string Model { get; set; } = string.Empty;
}
