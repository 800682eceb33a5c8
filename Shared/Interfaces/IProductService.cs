/*
 * Contract implemented by ProductService; it declares no members.
 */
namespace Shared.Interfaces;

public interface IProductService
{
}
