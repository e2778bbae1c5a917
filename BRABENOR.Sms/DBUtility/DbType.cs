/*
 * Converts between SQL Server type names, SqlDbType values, TypeCode values and .NET type names
 * using static switch tables, and holds no state. Two chains combine the lookups: strDbTypeToCs
 * goes from name to SqlDbType to a CLR type name string, and SqlTypeString2CsharpTypeString goes
 * from name to SqlDbType to Type to Type.Name. The two name parsers behave differently.
 * GetSqlDbType(string) lowercases its input and falls back to Udt, while SqlTypeString2SqlType
 * matches case-sensitively, also recognises xml, and falls back to Variant.
 */
namespace BRABENOR.Sms.DBUtility
{
    using System;
    using System.Data;

    public class DbType
    {
        /// <summary>
        /// Lists SQL Server type names; each one has a matching case in GetSqlDbType(string).
        /// </summary>
        public static string[] GetDbDataTypes()
        {
            return new string[] { "bigint", "binary", "bit", "char", "datetime", "decimal", "float", "image", "int", "money", "nchar", "ntext", "numeric", "nvarchar", "real", "smalldatetime", "smallint", "smallmoney", "sql_variant", "text", "timestamp", "tinyint", "uniqueidentifier", "varbinary", "varchar" };
        }

        /// <summary>
        /// Returns C# names as written in source, mixing keywords such as long with type names such
        /// as DateTime.
        /// </summary>
        public static string[] GetDataTypes()
        {
            return new string[] { "int", "long", "DateTime", "decimal", "string", "float", "double" };
        }

        /// <summary>
        /// Maps a TypeCode to a SqlDbType. Each unsigned type shares the signed type of the same
        /// width, so a UInt32 above int.MaxValue or a UInt64 above long.MaxValue does not fit the
        /// returned type. Object maps to Binary, and DBNull and Empty map to Structured.
        /// </summary>
        public static SqlDbType GetSqlDbType(TypeCode type)
        {
            switch (type)
            {
                case TypeCode.Boolean:
                    return SqlDbType.Bit;

                case TypeCode.SByte:
                case TypeCode.Byte:
                    return SqlDbType.TinyInt;

                case TypeCode.Char:
                    return SqlDbType.Char;

                case TypeCode.DateTime:
                    return SqlDbType.DateTime;

                case TypeCode.Decimal:
                    return SqlDbType.Decimal;

                case TypeCode.Single:
                case TypeCode.Double:
                    return SqlDbType.Float;

                case TypeCode.Int16:
                case TypeCode.UInt16:
                    return SqlDbType.SmallInt;

                case TypeCode.Int32:
                case TypeCode.UInt32:
                    return SqlDbType.Int;

                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return SqlDbType.BigInt;

                case TypeCode.Object:
                    return SqlDbType.Binary;

                case TypeCode.String:
                    return SqlDbType.NVarChar;

                case TypeCode.DBNull:
                case TypeCode.Empty:
                    return SqlDbType.Structured;
            }
            // Every TypeCode member has a case above, so only an integer cast to TypeCode that
            // names no member reaches this line.
            return SqlDbType.Structured;
        }

        /// <summary>
        /// Parses a type name case-insensitively by lowercasing it first, so NVarChar and nvarchar
        /// both give NVarChar, and numeric is folded into Decimal. A null name throws on ToLower.
        /// An unknown name, including xml, returns Udt.
        /// </summary>
        public static SqlDbType GetSqlDbType(string strDbType)
        {
            switch (strDbType.ToLower())
            {
                case "bigint":
                    return SqlDbType.BigInt;

                case "binary":
                    return SqlDbType.Binary;

                case "bit":
                    return SqlDbType.Bit;

                case "char":
                    return SqlDbType.Char;

                case "datetime":
                    return SqlDbType.DateTime;

                case "decimal":
                    return SqlDbType.Decimal;

                case "float":
                    return SqlDbType.Float;

                case "image":
                    return SqlDbType.Image;

                case "int":
                    return SqlDbType.Int;

                case "money":
                    return SqlDbType.Money;

                case "nchar":
                    return SqlDbType.NChar;

                case "ntext":
                    return SqlDbType.NText;

                case "numeric":
                    return SqlDbType.Decimal;

                case "nvarchar":
                    return SqlDbType.NVarChar;

                case "real":
                    return SqlDbType.Real;

                case "smalldatetime":
                    return SqlDbType.SmallDateTime;

                case "smallint":
                    return SqlDbType.SmallInt;

                case "smallmoney":
                    return SqlDbType.SmallMoney;

                case "sql_variant":
                    return SqlDbType.Variant;

                case "text":
                    return SqlDbType.Text;

                case "timestamp":
                    return SqlDbType.Timestamp;

                case "tinyint":
                    return SqlDbType.TinyInt;

                case "uniqueidentifier":
                    return SqlDbType.UniqueIdentifier;

                case "varbinary":
                    return SqlDbType.VarBinary;

                case "varchar":
                    return SqlDbType.VarChar;
            }
            return SqlDbType.Udt;
        }

        /// <summary>
        /// Returns the CLR type name for a SqlDbType as a string. Binary, Image, Timestamp and
        /// VarBinary return Byte, which is the element type and not an array name. Values without a
        /// case, including Udt and Xml, return UDF.
        /// </summary>
        public static string SqlDbTypeToCs(SqlDbType dbType)
        {
            switch (dbType)
            {
                case SqlDbType.BigInt:
                    return "Int64";

                case SqlDbType.Binary:
                    return "Byte";

                case SqlDbType.Bit:
                    return "Boolean";

                case SqlDbType.Char:
                    return "String";

                case SqlDbType.DateTime:
                    return "DateTime";

                case SqlDbType.Decimal:
                    return "Decimal";

                case SqlDbType.Float:
                    return "Double";

                case SqlDbType.Image:
                    return "Byte";

                case SqlDbType.Int:
                    return "Int32";

                case SqlDbType.Money:
                    return "Decimal";

                case SqlDbType.NChar:
                    return "String";

                case SqlDbType.NText:
                    return "String";

                case SqlDbType.NVarChar:
                    return "String";

                case SqlDbType.Real:
                    return "Single";

                case SqlDbType.SmallDateTime:
                    return "DateTime";

                case SqlDbType.SmallInt:
                    return "Int16";

                case SqlDbType.SmallMoney:
                    return "Decimal";

                case SqlDbType.Text:
                    return "String";

                case SqlDbType.Timestamp:
                    return "Byte";

                case SqlDbType.TinyInt:
                    return "Byte";

                case SqlDbType.UniqueIdentifier:
                    return "Guid";

                case SqlDbType.VarBinary:
                    return "Byte";

                case SqlDbType.VarChar:
                    return "String";

                case SqlDbType.Variant:
                    return "Object";
            }
            return "UDF";
        }

        /// <summary>
        /// Chains the two lookups. For example, NUMERIC lowercases to numeric, maps to Decimal and
        /// returns Decimal, while an unknown name passes through Udt and returns UDF.
        /// </summary>
        public static string strDbTypeToCs(string dbType)
        {
            return SqlDbTypeToCs(GetSqlDbType(dbType));
        }

        /// <summary>
        /// Returns a Type rather than a name. Unlike SqlDbTypeToCs, the binary types and
        /// UniqueIdentifier give object here, not Byte or Guid. Values with no case, such as Date,
        /// DateTime2, Time, DateTimeOffset or Structured, return null.
        /// </summary>
        public static Type SqlType2CsharpType(SqlDbType sqlType)
        {
            switch (sqlType)
            {
                case SqlDbType.BigInt:
                    return typeof(long);

                case SqlDbType.Binary:
                    return typeof(object);

                case SqlDbType.Bit:
                    return typeof(bool);

                case SqlDbType.Char:
                    return typeof(string);

                case SqlDbType.DateTime:
                    return typeof(DateTime);

                case SqlDbType.Decimal:
                    return typeof(decimal);

                case SqlDbType.Float:
                    return typeof(double);

                case SqlDbType.Image:
                    return typeof(object);

                case SqlDbType.Int:
                    return typeof(int);

                case SqlDbType.Money:
                    return typeof(decimal);

                case SqlDbType.NChar:
                    return typeof(string);

                case SqlDbType.NText:
                    return typeof(string);

                case SqlDbType.NVarChar:
                    return typeof(string);

                case SqlDbType.Real:
                    return typeof(float);

                case SqlDbType.SmallDateTime:
                    return typeof(DateTime);

                case SqlDbType.SmallInt:
                    return typeof(short);

                case SqlDbType.SmallMoney:
                    return typeof(decimal);

                case SqlDbType.Text:
                    return typeof(string);

                case SqlDbType.Timestamp:
                    return typeof(object);

                case SqlDbType.TinyInt:
                    return typeof(byte);

                case SqlDbType.Udt:
                    return typeof(object);

                case SqlDbType.UniqueIdentifier:
                    return typeof(object);

                case SqlDbType.VarBinary:
                    return typeof(object);

                case SqlDbType.VarChar:
                    return typeof(string);

                case SqlDbType.Variant:
                    return typeof(object);

                case SqlDbType.Xml:
                    return typeof(object);
            }
            return null;
        }

        /// <summary>
        /// Parses a type name by exact, case-sensitive match, so INT matches no case and returns
        /// Variant. A null string also matches no case and returns Variant, so this method does not
        /// throw.
        /// </summary>
        public static SqlDbType SqlTypeString2SqlType(string sqlTypeString)
        {
            SqlDbType result = SqlDbType.Variant;
            switch (sqlTypeString)
            {
                case "int":
                    return SqlDbType.Int;

                case "varchar":
                    return SqlDbType.VarChar;

                case "bit":
                    return SqlDbType.Bit;

                case "datetime":
                    return SqlDbType.DateTime;

                case "decimal":
                    return SqlDbType.Decimal;

                case "float":
                    return SqlDbType.Float;

                case "image":
                    return SqlDbType.Image;

                case "money":
                    return SqlDbType.Money;

                case "ntext":
                    return SqlDbType.NText;

                case "nvarchar":
                    return SqlDbType.NVarChar;

                case "smalldatetime":
                    return SqlDbType.SmallDateTime;

                case "smallint":
                    return SqlDbType.SmallInt;

                case "text":
                    return SqlDbType.Text;

                case "bigint":
                    return SqlDbType.BigInt;

                case "binary":
                    return SqlDbType.Binary;

                case "char":
                    return SqlDbType.Char;

                case "nchar":
                    return SqlDbType.NChar;

                case "numeric":
                    return SqlDbType.Decimal;

                case "real":
                    return SqlDbType.Real;

                case "smallmoney":
                    return SqlDbType.SmallMoney;

                case "sql_variant":
                    return SqlDbType.Variant;

                case "timestamp":
                    return SqlDbType.Timestamp;

                case "tinyint":
                    return SqlDbType.TinyInt;

                case "uniqueidentifier":
                    return SqlDbType.UniqueIdentifier;

                case "varbinary":
                    return SqlDbType.VarBinary;

                case "xml":
                    return SqlDbType.Xml;
            }
            return result;
        }

        /// <summary>
        /// Every SqlDbType the parser can return has a case in SqlType2CsharpType, so the result is
        /// never null. An unknown name gives object by way of Variant.
        /// </summary>
        public static Type SqlTypeString2CsharpType(string sqlTypeString)
        {
            SqlDbType sqlType = SqlTypeString2SqlType(sqlTypeString);
            return SqlType2CsharpType(sqlType);
        }

        /// <summary>
        /// Returns Type.Name, which is the CLR name rather than the C# keyword: int gives Int32,
        /// varchar gives String, and an unknown name gives Object. Because the lookup never yields
        /// null, reading Name cannot fail.
        /// </summary>
        public static string SqlTypeString2CsharpTypeString(string sqlTypeString)
        {
            Type type = SqlTypeString2CsharpType(sqlTypeString);
            return type.Name;
        }
    }
}
