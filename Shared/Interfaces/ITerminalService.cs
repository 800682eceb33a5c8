using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ITerminalService
{
    /// <summary>
    /// Every terminal, with its series.
    /// </summary>
    Task<List<Terminal>> GetAllAsync();
}
