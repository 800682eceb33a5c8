/*
 * Stock tracking mode identified by code; the seed defines only lot.
 */
namespace Shared.Data.Entities;

public class StockTrackingType : Entity
{
    public string Code { get; set; } = string.Empty;
}
