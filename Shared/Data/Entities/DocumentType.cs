using Shared.Data.ValueObjects;

namespace Shared.Data.Entities;

/// <summary>
/// Kind of document; OperationType is saved as text in the OperationTypeCode column.
/// </summary>
public class DocumentType : Entity
{
    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public OperationType OperationType { get; set; }
}
