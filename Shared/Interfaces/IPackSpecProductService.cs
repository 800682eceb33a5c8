/*
 * Contract implemented by PackSpecProductService; it declares no members.
 */
namespace Shared.Interfaces;

public interface IPackSpecProductService
{
}
