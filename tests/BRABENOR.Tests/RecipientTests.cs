/*
 * Unit checks with no database or gateway. LinkManManager turns a receiver field into a
 * de-duplicated number list, SendMemberManage keeps members unique by id, and CommomFunction
 * validates mobiles and reads eight-byte timestamps.
 */
using BRABENOR.Member.Utility;
using BRABENOR.Sms.Model;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>
    /// The recipient lists (LinkManManager, SendMemberManage, SendMember) and the mobile and
    /// timestamp helpers they and the data layer use.
    /// </summary>
    public class RecipientTests
    {
        // A receiver field becomes a de-duplicated number list, popped in batches, with
        // malformed numbers reported.
        [Fact]
        public void LinkMans_SplitDeduplicatePopAndCheck()
        {
            // The constructor splits on ',' and ';' and drops the empty tail and the repeated
            // 13800000001, leaving two numbers; AppendRange then adds only 13800000003, making
            // three.
            LinkManManager linkMans = new LinkManManager("13800000001,13800000002;13800000001,");
            linkMans.AppendRange("13800000003,13800000002");

            Assert.Equal(3, linkMans.Count);
            Assert.Equal("13800000001,13800000002,13800000003", linkMans.GetLinkMans());
            // Pop removes numbers from the front in insertion order; asking for 5 when one remains
            // returns just that one.
            Assert.Equal("13800000001,13800000002", linkMans.Pop(2));
            Assert.Equal("13800000003", linkMans.Pop(5));
            Assert.Equal(0, linkMans.Count);
            // CheckErrMobiles checks its own argument, not the list, and returns the failing
            // numbers: 123 is too short and 23800000000 does not start with 1.
            Assert.Equal("123,23800000000", linkMans.CheckErrMobiles("13800000001,123;23800000000"));
        }

        [Fact]
        public void LinkMans_AppendRangeSplitsOnCommaOnly()
        {
            LinkManManager linkMans = new LinkManManager();
            // Unlike the constructor, AppendRange splits on ',' only, so this whole string counts
            // as one entry.
            linkMans.AppendRange("13800000001;13800000002");

            Assert.Equal(1, linkMans.Count);
        }

        // Members are kept once per id; their mobiles once per number.
        [Fact]
        public void SendMembers_DeduplicateByIdAndJoinMobilesAndNames()
        {
            SendMemberManage members = new SendMemberManage();
            Assert.Equal("", members.GetMemberNames());

            // The second member with id 1 is dropped, so 13800000009 never enters; member 2 shares
            // member 1's mobile, so GetMobiles lists it once while the names still include B.
            members.Add(new SendMember(1, "A", "13800000001"));
            members.Add(new SendMember(1, "A2", "13800000009"));
            members.Add(new SendMember(2, "B", "13800000001"));
            members.Add(new SendMember(3, "C", "13800000003"));

            Assert.Equal(3, members.Count);
            Assert.True(members.ContainsById(2));
            Assert.False(members.ContainsByMobile("13800000009"));
            Assert.Equal("13800000001,13800000003", members.GetMobiles());
            Assert.Equal("A,B,C", members.GetMemberNames());
        }

        [Theory]
        [InlineData("13800138000", true)]
        [InlineData("19912345678", true)]
        [InlineData("1380013800", false)]
        [InlineData("138001380001", false)]
        [InlineData("23800138000", false)]
        [InlineData("1380013800a", false)]
        [InlineData("", false)]
        public void ValidateMobile_AcceptsElevenDigitsStartingWithOne(string mobile, bool valid)
        {
            Assert.Equal(valid, CommomFunction.ValidateMobile(mobile));
        }

        [Theory]
        [InlineData(new byte[] { 0, 0, 0, 0, 0, 0, 0x07, 0xD1 }, 2001UL)]
        [InlineData(new byte[] { 0x01, 0, 0, 0, 0, 0, 0, 0 }, 0x0100000000000000UL)]
        [InlineData(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, ulong.MaxValue)]
        public void GetTimestamp_ReadsEightBytesHighByteFirst(byte[] ts, ulong expected)
        {
            Assert.Equal(expected, CommomFunction.GetTimestamp(ts));
        }
    }
}
