/*
 * Checks DocumentValidator.ValidateHeader from a header in which every field is set, clearing one
 * field per case, and checks that an Incoming header needs neither customer, origin, driver nor
 * vehicle.
 */
using Shared.Common.Validators;
using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Program.Tests;

public class DocumentValidatorTests
{
    /// <summary>
    /// Every party is set whatever the operation type, so the cleared field is the only one the
    /// validator can report.
    /// </summary>
    private static Document Complete(OperationType operationType) => new()
    {
        DocumentType = new DocumentType { OperationType = operationType },
        Series = new Series(),
        DocumentStatus = new DocumentStatus(),
        Date = DateTime.Today,
        Supplier = new Supplier(),
        Customer = new Customer(),
        OriginLocation = new Location(),
        DestinationLocation = new Location(),
        Driver = new Driver(),
        Vehicle = new Vehicle(),
    };

    [Theory]
    [InlineData(OperationType.Incoming, "DocumentType", "Tipo de documento não definido")]
    [InlineData(OperationType.Incoming, "Series", "Série não definida")]
    [InlineData(OperationType.Incoming, "DocumentStatus", "Estado não definido")]
    [InlineData(OperationType.Incoming, "Date", "Data não definida")]
    [InlineData(OperationType.Incoming, "Supplier", "Fornecedor não definido")]
    [InlineData(OperationType.Incoming, "DestinationLocation", "Armazém de destino não definido")]
    [InlineData(OperationType.Outgoing, "Customer", "Cliente não definido")]
    [InlineData(OperationType.Outgoing, "OriginLocation", "Armazém de origem não definido")]
    [InlineData(OperationType.Internal, "DestinationLocation", "Armazém de destino não definido")]
    [InlineData(OperationType.External, "Driver", "Motorista não definido")]
    [InlineData(OperationType.External, "Vehicle", "Viatura não definida")]
    public void A_missing_header_field_is_the_reason(OperationType operationType, string field, string reason)
    {
        Document document = Complete(operationType);
        var property = typeof(Document).GetProperty(field)!;
        // Reference fields become null, and a value type becomes its default, e.g. Date becomes
        // DateTime.MinValue, which the validator treats as missing. Clearing DocumentType also
        // clears the operation type, so no party rule applies in that case.
        property.SetValue(document, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null);

        var result = new DocumentValidator().ValidateHeader(document);

        Assert.False(result.IsValid);
        Assert.Equal(reason, result.Reason);
    }

    [Fact]
    public void Parties_that_the_operation_type_does_not_move_stock_between_are_not_asked_for()
    {
        // An Incoming header needs only a supplier and a destination among the parties, so
        // clearing the other four leaves it valid.
        Document document = Complete(OperationType.Incoming);
        document.Customer = null;
        document.OriginLocation = null;
        document.Driver = null;
        document.Vehicle = null;

        Assert.True(new DocumentValidator().ValidateHeader(document).IsValid);
    }
}
