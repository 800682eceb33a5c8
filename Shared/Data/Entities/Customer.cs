/*
 * Named customer that a document can reference through CustomerId.
 */
namespace Shared.Data.Entities;

public class Customer : Entity
{
    public string Name { get; set; } = string.Empty;
}
