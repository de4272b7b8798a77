// Stand-in for the MySQL provider for Entity Framework 6, which no registry here serves; it works
// through MySql.Data, with SQL Server's manifest as the type map.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Linq;
using MySql.Data.MySqlClient;

namespace MySql.Data.EntityFramework
{
    public class MySqlEFConfiguration : DbConfiguration
    {
        public MySqlEFConfiguration()
        {
            SetProviderFactory("MySql.Data.MySqlClient", MySqlClientFactory.Instance);
            SetProviderServices("MySql.Data.MySqlClient", new MySqlProviderServices());
            SetDefaultConnectionFactory(new MySqlConnectionFactory());
        }
    }

    class MySqlConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string connectionString) => new MySqlConnection(connectionString);
    }

    class MySqlProviderServices : DbProviderServices
    {
        /// <summary>
        /// This always gives the fixed token "2008", whatever server the connection reaches,
        /// whereas the real MySQL provider derives its token from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        /// <summary>
        /// SqlWriter covers only single-source SELECTs, INSERT, UPDATE and DELETE, built from the
        /// comparison, logic, null, constant, parameter and property expressions it lists. It
        /// throws NotSupportedException for anything else, whereas the real provider's generator
        /// also translates joins, functions and aggregates.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree) =>
            CreateCommandDefinition(new SqlWriter(commandTree).Command);

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection) =>
            OnServer(connection, "SELECT 1 FROM information_schema.schemata WHERE schema_name = @db") != null;

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            string database = "`" + connection.Database + "`";
            OnServer(connection, "CREATE DATABASE " + database + "; USE " + database + "; " + DbCreateDatabaseScript(null, storeItemCollection));
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection) =>
            string.Concat(storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets).OfType<EntitySet>().Select(set =>
                "CREATE TABLE `" + set.Table + "` (" + string.Concat(set.ElementType.Properties.Select(p => "`" + p.Name + "` " + StoreType(p)
                + (p.Nullable ? "" : " NOT NULL") + (p.IsStoreGeneratedIdentity ? " AUTO_INCREMENT" : "") + ", "))
                + "PRIMARY KEY (" + string.Join(", ", set.ElementType.KeyMembers.Select(k => "`" + k.Name + "`")) + "));"));

        static string StoreType(EdmProperty property)
        {
            string name = property.TypeUsage.EdmType.Name;
            // Only these four SQL Server type names are rewritten. Any other name, such as int or
            // datetime, is written out as given, whereas the real provider takes its MySQL types
            // from its own manifest.
            return name == "bit" ? "tinyint(1)" : name == "nvarchar(max)" ? "longtext" : name == "varbinary(max)" ? "longblob"
                : name == "nvarchar" ? "varchar(" + property.MaxLength + ")" : name;
        }

        /// <summary>Runs the SQL on the server with no database chosen; the database's name is @db.</summary>
        static object OnServer(DbConnection connection, string sql)
        {
            var builder = new MySqlConnectionStringBuilder(connection.ConnectionString);
            string database = builder.Database;
            builder.Database = "";
            using (var server = new MySqlConnection(builder.ConnectionString))
            {
                server.Open();
                var command = new MySqlCommand(sql, server);
                command.Parameters.AddWithValue("@db", database);
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>Writes a command tree as MySQL; each SELECT reads one source, so columns go unqualified.</summary>
    class SqlWriter
    {
        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " }, { DbExpressionKind.LessThan, " < " },
            { DbExpressionKind.LessThanOrEquals, " <= " }, { DbExpressionKind.GreaterThan, " > " },
            { DbExpressionKind.GreaterThanOrEquals, " >= " }, { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " }
        };

        public readonly MySqlCommand Command = new MySqlCommand();

        public SqlWriter(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters) Command.Parameters.AddWithValue(parameter.Key, null);
            Command.CommandText = Statement(tree);
        }

        string Statement(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Select(query.Query);
                case DbInsertCommandTree insert:
                    var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                    string table = Expr(insert.Target.Expression);
                    return "INSERT INTO " + table + " (" + string.Join(", ", sets.Select(s => Expr(s.Property))) + ") VALUES ("
                        + string.Join(", ", sets.Select(s => Expr(s.Value))) + ")" + (insert.Returning == null ? "" : "; SELECT "
                        + Columns(insert.Returning) + " FROM " + table + " WHERE `"
                        + ((DbScanExpression)insert.Target.Expression).Target.ElementType.KeyMembers[0].Name + "` = last_insert_id()");
                case DbUpdateCommandTree update:
                    return "UPDATE " + Expr(update.Target.Expression) + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>()
                        .Select(s => Expr(s.Property) + " = " + Expr(s.Value))) + " WHERE " + Expr(update.Predicate);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + Expr(delete.Target.Expression) + " WHERE " + Expr(delete.Predicate);
            }
            throw new NotSupportedException(tree.CommandTreeKind.ToString());
        }

        /// <summary>A sort stays in the SELECT that projects or limits it: MariaDB drops it from a derived table.</summary>
        string Select(DbExpression expression)
        {
            switch (expression)
            {
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Expr(filter.Predicate);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + (project.Input.Expression is DbSortExpression sorted
                        ? From(sorted.Input) + OrderBy(sorted) : From(project.Input));
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort);
                case DbLimitExpression limit:
                    return Select(limit.Argument) + " LIMIT " + Expr(limit.Limit);
            }
            return "SELECT * FROM " + Expr(expression);
        }

        string From(DbExpressionBinding input) => (input.Expression is DbScanExpression ? Expr(input.Expression)
            : "(" + Select(input.Expression) + ")") + " AS `" + input.VariableName + "`";

        string OrderBy(DbSortExpression sort) =>
            " ORDER BY " + string.Join(", ", sort.SortOrder.Select(k => Expr(k.Expression) + (k.Ascending ? "" : " DESC")));

        string Columns(DbExpression row)
        {
            var properties = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", ((DbNewInstanceExpression)row).Arguments.Select((a, i) => Expr(a) + " AS `" + properties[i].Name + "`"));
        }

        string Expr(DbExpression expression)
        {
            switch (expression)
            {
                case DbBinaryExpression binary when Operators.ContainsKey(binary.ExpressionKind):
                    return "(" + Expr(binary.Left) + Operators[binary.ExpressionKind] + Expr(binary.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Expr(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Expr(isNull.Argument) + " IS NULL)";
                case DbNullExpression _:
                    return "NULL";
                case DbConstantExpression constant:
                    string name = "@c" + Command.Parameters.Count;
                    Command.Parameters.AddWithValue(name, constant.Value);
                    return name;
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbPropertyExpression property:
                    return "`" + property.Property.Name + "`";
                case DbScanExpression scan:
                    return "`" + ((EntitySet)scan.Target).Table + "`";
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }
    }
}
