/*
 * Contract for the entity event store; it declares no members.
 */
namespace Shared.Events.Interfaces;

public interface IEntityEventStore
{
}
