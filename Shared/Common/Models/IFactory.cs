/*
 * Lets implementers supply a static abstract New that builds the derived type from a TSelf value.
 */
namespace Shared.Common.Models;

public interface IFactory<TSelf, TDerived>
    where TDerived : IFactory<TSelf, TDerived>
{
    static abstract TDerived New(TSelf self);
}
