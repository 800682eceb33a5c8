/*
 * Series code; document barcodes place it right after the type code.
 */
namespace Shared.Data.Entities;

public class Series : Entity
{
    public string Code { get; set; } = string.Empty;
}
