namespace Shared.Common.Common;

/// <summary>
/// One step of an IProgressTask: how far it is, in percent, and what it is doing.
/// </summary>
public class ProgressReport
{
    public int Percentage { get; set; }
    public string Message { get; set; } = string.Empty;
}
