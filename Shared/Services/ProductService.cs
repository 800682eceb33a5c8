/*
 * Class registered for IProductService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class ProductService : IProductService
{
}
