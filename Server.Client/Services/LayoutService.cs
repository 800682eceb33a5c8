namespace Server.Client.Services;

/// <summary>
/// The layout's service for the pages; they inject it and call nothing on it yet.
/// </summary>
public class LayoutService
{
}
