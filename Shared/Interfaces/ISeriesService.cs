/*
 * Contract implemented by SeriesService; it declares no members.
 */
namespace Shared.Interfaces;

public interface ISeriesService
{
}
