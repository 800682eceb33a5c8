/*
 * Class registered for ISeriesService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class SeriesService : ISeriesService
{
}
