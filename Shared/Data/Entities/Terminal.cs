/*
 * Terminal identified by code, with an optional series left null when none.
 */
namespace Shared.Data.Entities;

public class Terminal : Entity
{
    public string Code { get; set; } = string.Empty;
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
}
