/*
 * Entity holding a Code string that starts empty.
 */
namespace Shared.Data.Entities;

public class ActivityStatus : Entity
{
    public string Code { get; set; } = string.Empty;
}
