using System.Data;
using Microsoft.Data.SqlClient;
using Npgsql;
using SqlKata.Compilers;
using SqlKata.Execution;

namespace Shared.Data.Managers;

/// <summary>
/// Hands out SqlKata query factories over the application's database. Configure names the provider
/// ("SqlServer" or "PostgreSQL") and the connection string; a transaction given to it is handed on
/// with its connection.
/// </summary>
public static class SqlKataManager
{
    private static string _provider = "SqlServer";
    private static string _connectionString = string.Empty;
    private static IDbTransaction? _transaction;

    public static void Configure(string provider, string connectionString, IDbTransaction? transaction = null)
    {
        _provider = provider;
        _connectionString = connectionString;
        _transaction = transaction;
    }

    public static QueryFactory GetQueryFactory()
    {
        bool isPostgres = _provider == "PostgreSQL";
        IDbConnection connection = _transaction?.Connection
            ?? (isPostgres ? new NpgsqlConnection(_connectionString) : new SqlConnection(_connectionString));
        Compiler compiler = isPostgres ? new PostgresCompiler() : new SqlServerCompiler();
        return new QueryFactory(connection, compiler);
    }

    public static IDbTransaction? GetTransaction() => _transaction;
}
