namespace Shared.Data.ValueObjects;

/// <summary>
/// What a document type does with stock; stored by name in DocumentTypes.OperationTypeCode.
/// </summary>
public enum OperationType
{
    Incoming,
    Outgoing,
    Internal,
    External,
    Production
}
