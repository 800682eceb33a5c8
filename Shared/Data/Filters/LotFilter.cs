/*
 * Lot query filter; a null ProductId lets lots of every product through.
 */
namespace Shared.Data.Filters;

public class LotFilter
{
    public Guid? ProductId { get; set; }
}
