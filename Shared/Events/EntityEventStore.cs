/*
 * Class the container hands out for IEntityEventStore, one per scope.
 */
using Shared.Events.Interfaces;

namespace Shared.Events;

public class EntityEventStore : IEntityEventStore
{
}
