/*
 * Checks the static DbType helper, which turns SQL Server column type names, SqlDbType values and
 * TypeCodes into one another and into C# type names or Type objects, including what each method
 * gives for names or values it does not know. Each test calls the static methods directly, so
 * there is no shared state and no required order.
 */
using System;
using System.Data;
using Xunit;
using DbType = BRABENOR.Sms.DBUtility.DbType;

namespace BRABENOR.Tests
{
    /// <summary>
    /// DBUtility.DbType, mapping SQL Server type names, SqlDbType values and CLR types.
    /// </summary>
    public class DbTypeTests
    {
        // A column's type name gives its SqlDbType and its C# type.
        [Fact]
        public void ColumnTypeName_MapsToSqlDbTypeAndCsharpType()
        {
            // One name, "bigint", traced through four mappers: it gives BigInt, the name "Int64"
            // and typeof(long).
            Assert.Equal(SqlDbType.BigInt, DbType.GetSqlDbType("bigint"));
            Assert.Equal("Int64", DbType.strDbTypeToCs("bigint"));
            Assert.Equal(typeof(long), DbType.SqlTypeString2CsharpType("bigint"));
            Assert.Equal("Int64", DbType.SqlTypeString2CsharpTypeString("bigint"));
            Assert.Equal("Object", DbType.SqlTypeString2CsharpTypeString("nosuch"));
        }

        /// <summary>
        /// Udt and "UDF" are what the mappers give for a type they do not know, so seeing either
        /// here means GetDbDataTypes lists a name the mappers lack.
        /// </summary>
        [Fact]
        public void EveryListedColumnTypeIsKnown()
        {
            foreach (string name in DbType.GetDbDataTypes())
            {
                Assert.NotEqual(SqlDbType.Udt, DbType.GetSqlDbType(name));
                Assert.NotEqual("UDF", DbType.strDbTypeToCs(name));
            }
        }

        // GetSqlDbType(string) ignores case and gives Udt for unknown names; SqlTypeString2SqlType
        // is case-sensitive, knows xml, and gives Variant for anything else.
        [Theory]
        [InlineData("VarChar", SqlDbType.VarChar, SqlDbType.Variant)]
        [InlineData("varchar", SqlDbType.VarChar, SqlDbType.VarChar)]
        [InlineData("numeric", SqlDbType.Decimal, SqlDbType.Decimal)]
        [InlineData("xml", SqlDbType.Udt, SqlDbType.Xml)]
        [InlineData("nosuch", SqlDbType.Udt, SqlDbType.Variant)]
        public void TypeNames_MapByTheirOwnRules(string name, SqlDbType byGetSqlDbType, SqlDbType byTypeString)
        {
            // Each row checks both methods, so a change to one method's table fails only its own
            // column.
            Assert.Equal(byGetSqlDbType, DbType.GetSqlDbType(name));
            Assert.Equal(byTypeString, DbType.SqlTypeString2SqlType(name));
        }

        /// <summary>
        /// Unsigned codes map to signed SQL types of the same width (UInt32 to Int), Single maps to
        /// Float rather than Real, Object maps to Binary, and DBNull and Empty both fall to
        /// Structured.
        /// </summary>
        [Theory]
        [InlineData(TypeCode.Boolean, SqlDbType.Bit)]
        [InlineData(TypeCode.SByte, SqlDbType.TinyInt)]
        [InlineData(TypeCode.UInt16, SqlDbType.SmallInt)]
        [InlineData(TypeCode.UInt32, SqlDbType.Int)]
        [InlineData(TypeCode.UInt64, SqlDbType.BigInt)]
        [InlineData(TypeCode.Single, SqlDbType.Float)]
        [InlineData(TypeCode.String, SqlDbType.NVarChar)]
        [InlineData(TypeCode.Object, SqlDbType.Binary)]
        [InlineData(TypeCode.DBNull, SqlDbType.Structured)]
        [InlineData(TypeCode.Empty, SqlDbType.Structured)]
        public void TypeCodes_MapToSqlDbType(TypeCode code, SqlDbType expected)
        {
            Assert.Equal(expected, DbType.GetSqlDbType(code));
        }

        // Binary types name "Byte", unknown ones "UDF"; as CLR types they are object, and types
        // outside the list give null.
        [Theory]
        [InlineData(SqlDbType.Timestamp, "Byte", typeof(object))]
        [InlineData(SqlDbType.VarBinary, "Byte", typeof(object))]
        [InlineData(SqlDbType.UniqueIdentifier, "Guid", typeof(object))]
        [InlineData(SqlDbType.Real, "Single", typeof(float))]
        [InlineData(SqlDbType.Variant, "Object", typeof(object))]
        [InlineData(SqlDbType.Xml, "UDF", typeof(object))]
        [InlineData(SqlDbType.Structured, "UDF", null)]
        public void SqlDbTypes_MapToCsharpNamesAndTypes(SqlDbType sqlType, string csName, Type csType)
        {
            Assert.Equal(csName, DbType.SqlDbTypeToCs(sqlType));
            // When csType is null, this asserts that SqlType2CsharpType returns null, as it does
            // for Structured.
            Assert.Equal(csType, DbType.SqlType2CsharpType(sqlType));
        }
    }
}
