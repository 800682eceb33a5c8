/*
 * Product category with code and description; supplier filtering uses its Id.
 */
namespace Shared.Data.Entities;

public class ProductType : Entity
{
    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
}
