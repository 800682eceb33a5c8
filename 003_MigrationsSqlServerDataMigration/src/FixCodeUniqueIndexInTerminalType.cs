#nullable disable
namespace Migrations.SqlServer.Data.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20250414125947_FixCodeUniqueIndexInTerminalType")]
    public partial class FixCodeUniqueIndexInTerminalType : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
