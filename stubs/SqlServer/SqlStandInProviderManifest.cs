// Stands in for: SQL Server's EF6 provider manifest (its store types and their EDM types).
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace SqlServerStandIn
{
    public sealed class SqlStandInProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// The token is fixed, while SQL Server's provider manifest takes a server version token
        /// such as 2008.
        /// </summary>
        public const string Token = "PostgreSQL";

        public SqlStandInProviderManifest()
            : base(XmlReader.Create(typeof(SqlStandInProviderManifest).Assembly.GetManifestResourceStream("SqlServerStandIn.ProviderManifest.xml")))
        {
        }

        private PrimitiveType Store(string name) => StoreTypeNameToStorePrimitiveType[name];

        private static int? Int(TypeUsage usage, string facet)
        {
            return usage.Facets.TryGetValue(facet, false, out var f) && !f.IsUnbounded && f.Value is int i ? i : (int?)null;
        }

        private static byte? Byte(TypeUsage usage, string facet)
        {
            return usage.Facets.TryGetValue(facet, false, out var f) && !f.IsUnbounded && f.Value is byte b ? b : (byte?)null;
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var edm = PrimitiveType.GetEdmPrimitiveType(kind);
            switch (storeType.EdmType.Name.ToLowerInvariant())
            {
                case "nvarchar":
                    var length = Int(storeType, "MaxLength");
                    return length.HasValue ? TypeUsage.CreateStringTypeUsage(edm, true, false, length.Value) : TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "nvarchar(max)":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "varbinary":
                    var size = Int(storeType, "MaxLength");
                    return size.HasValue ? TypeUsage.CreateBinaryTypeUsage(edm, false, size.Value) : TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "varbinary(max)":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                case "decimal":
                    return TypeUsage.CreateDecimalTypeUsage(edm, Byte(storeType, "Precision") ?? 18, Byte(storeType, "Scale") ?? 0);
                case "datetime":
                case "datetime2":
                    return TypeUsage.CreateDateTimeTypeUsage(edm, Byte(storeType, "Precision"));
                case "datetimeoffset":
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(edm, Byte(storeType, "Precision"));
                case "time":
                    return TypeUsage.CreateTimeTypeUsage(edm, Byte(storeType, "Precision"));
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                {
                    // The Unicode and FixedLength facets are ignored, so every string maps to
                    // nvarchar or nvarchar(max). SQL Server's provider can also choose varchar,
                    // char or nchar.
                    var length = Int(edmType, "MaxLength");
                    return length.HasValue && length.Value <= 4000
                        ? TypeUsage.CreateStringTypeUsage(Store("nvarchar"), true, false, length.Value)
                        : TypeUsage.CreateStringTypeUsage(Store("nvarchar(max)"), true, false);
                }
                case PrimitiveTypeKind.Binary:
                {
                    var length = Int(edmType, "MaxLength");
                    return length.HasValue && length.Value <= 8000
                        ? TypeUsage.CreateBinaryTypeUsage(Store("varbinary"), false, length.Value)
                        : TypeUsage.CreateBinaryTypeUsage(Store("varbinary(max)"), false);
                }
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(Store("decimal"), Byte(edmType, "Precision") ?? 18, Byte(edmType, "Scale") ?? 0);
                case PrimitiveTypeKind.DateTime:
                {
                    var precision = Byte(edmType, "Precision");
                    return precision.HasValue ? TypeUsage.CreateDateTimeTypeUsage(Store("datetime2"), precision) : TypeUsage.CreateDefaultTypeUsage(Store("datetime"));
                }
                case PrimitiveTypeKind.DateTimeOffset:
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(Store("datetimeoffset"), Byte(edmType, "Precision"));
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(Store("time"), Byte(edmType, "Precision"));
                case PrimitiveTypeKind.Guid: return TypeUsage.CreateDefaultTypeUsage(Store("uniqueidentifier"));
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("bit"));
                case PrimitiveTypeKind.Byte: return TypeUsage.CreateDefaultTypeUsage(Store("tinyint"));
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("smallint"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("int"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("bigint"));
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(Store("real"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("float"));
                default:
                    throw new NotSupportedException("The stand-in has no store type for " + kind + ".");
            }
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This always throws, while SQL Server's provider returns readers for its store schema
            // definition and mapping.
            throw new ProviderIncompatibleException("The stand-in has no " + informationType + ".");
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '~';
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            // Only ~, % and _ are escaped. SQL Server's provider also escapes [, which SQL
            // Server's LIKE reads as the start of a character range.
            return argument.Replace("~", "~~").Replace("%", "~%").Replace("_", "~_");
        }

        public override bool SupportsInExpression() => true;
    }
}
