using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Shared.Common.Validators;

public class DocumentValidator
{
    /// <summary>
    /// The header needs a type, a series, a status and a date, and the parties that its operation
    /// type moves stock between: Incoming a supplier and a destination, Outgoing an origin and a
    /// customer, Internal both locations, External both locations, a driver and a vehicle. The
    /// first missing one is the reason.
    /// </summary>
    public ValidationResult ValidateHeader(Document document)
    {
        OperationType? operationType = document.DocumentType?.OperationType;
        bool hasOrigin = operationType is OperationType.Outgoing or OperationType.Internal or OperationType.External;
        bool hasDestination = operationType is OperationType.Incoming or OperationType.Internal or OperationType.External;

        string? reason = true switch
        {
            _ when document.DocumentType == null => "Tipo de documento não definido",
            _ when document.Series == null => "Série não definida",
            _ when document.DocumentStatus == null => "Estado não definido",
            _ when document.Date == default => "Data não definida",
            _ when operationType == OperationType.Incoming && document.Supplier == null => "Fornecedor não definido",
            _ when operationType == OperationType.Outgoing && document.Customer == null => "Cliente não definido",
            _ when hasOrigin && document.OriginLocation == null => "Armazém de origem não definido",
            _ when hasDestination && document.DestinationLocation == null => "Armazém de destino não definido",
            _ when operationType == OperationType.External && document.Driver == null => "Motorista não definido",
            _ when operationType == OperationType.External && document.Vehicle == null => "Viatura não definida",
            _ => null
        };

        return reason == null ? new ValidationResult(true) : new ValidationResult(false, reason);
    }
}
