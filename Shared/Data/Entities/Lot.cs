/*
 * Lot of one product, with an optional lay date, egg producer code and supplier lot code.
 */
namespace Shared.Data.Entities;

public class Lot : Entity
{
    public string Code { get; set; } = string.Empty;
    public Guid? ProductId { get; set; }
    public DateTime? LayDate { get; set; }
    public string? EggProducerCode { get; set; }
    public string? SupplierLotCode { get; set; }
}
