using Shared.Common.Common;

namespace Shared.Common.Interfaces;

/// <summary>
/// Represents a task that supports progress reporting and cancellation.
/// </summary>
public interface IProgressTask
{
    /// <summary>
    /// Determines whether this task supports cancellation.
    /// </summary>
    bool SupportsCancellation { get; }

    /// <summary>
    /// Executes the task while reporting progress.
    /// </summary>
    /// <param name="progress">The progress reporter.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A task representing the operation.</returns>
    Task ExecuteAsync(IProgress<ProgressReport> progress, CancellationToken cancellationToken);
}
