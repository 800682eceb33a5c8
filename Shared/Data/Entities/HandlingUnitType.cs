/*
 * Handling unit kind identified by code; Pallet holds the seeded pallet code.
 */
namespace Shared.Data.Entities;

public class HandlingUnitType : Entity
{
    public const string Pallet = "pallet";

    public string Code { get; set; } = string.Empty;
}
