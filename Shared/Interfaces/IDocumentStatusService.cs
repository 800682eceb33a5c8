/*
 * Service contract that returns every document status as a list.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDocumentStatusService
{
    Task<List<DocumentStatus>> GetAllAsync();
}
