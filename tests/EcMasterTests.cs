/*
 * Tests that decode CoE object bytes and notification codes: two of them parse raw buffers into
 * object fields, and one checks how notification codes are sorted into groups.
 */
using System;
using EcMasterDotNet;
using Xunit;

namespace EvmenexDMCIDE.Tests
{
    public class EcMasterTests
    {
        [Fact]
        public void IdentityObjectIsParsedFromBytesAndShortInputLeavesZeros()
        {
            // The 18 bytes are read little-endian as one 16-bit field followed by four 32-bit
            // fields: {4,0} gives 4, {2,0,0,0} gives 2, {0x10,0x20,0,0} gives 0x2010, {3,0,0,0}
            // gives 3 and four 0xFF bytes give 0xFFFFFFFF.
            var obj = new COE_OBJ1018(new byte[] { 4, 0, 2, 0, 0, 0, 0x10, 0x20, 0, 0, 3, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF });
            Assert.Equal(4, obj.wSubIndex0);
            Assert.Equal(2u, obj.dwVendorID);
            Assert.Equal(0x2010u, obj.dwProductcode);
            Assert.Equal(3u, obj.dwRevision);
            Assert.Equal(0xFFFFFFFFu, obj.dwSerialnumber);
            // A 4-byte buffer is too short to hold the vendor ID, which then stays 0.
            Assert.Equal(0u, new COE_OBJ1018(new byte[4]).dwVendorID);
        }

        [Fact]
        public void MasterStateObjectDecodesItsBits()
        {
            var obj = new COE_OBJ2001(BitConverter.GetBytes(0x00012481u));
            Assert.True(obj.bMasterOk);
            Assert.Equal(DN_EC_T_STATE.OP, obj.masterState);
            Assert.True(obj.bBusScanMatch);
            Assert.True(obj.bDCInSync);
            Assert.False(obj.bDCEnabled);
            // Packing 0x30 yields the INIT state, whereas 0x00012481 yields OP with the flags
            // asserted above.
            Assert.Equal(DN_EC_T_STATE.INIT, new COE_OBJ2001(BitConverter.GetBytes(0x30u)).masterState);
        }

        [Theory]
        [InlineData(0x00010005u, DN_NotifyType.EError)]
        [InlineData(0x00010021u, DN_NotifyType.EInfo)]
        [InlineData(0x00020001u, DN_NotifyType.EMailBox)]
        [InlineData(0x00030002u, DN_NotifyType.EBusScan)]
        [InlineData(0x00080001u, DN_NotifyType.EErrCntAlarm)]
        [InlineData(0x01000000u, DN_NotifyType.EInfo)]
        public void NotificationCodesMapToTheirGroup(uint code, DN_NotifyType expected)
        {
            // The cases show two codes with the same upper word landing in different groups, and a
            // code outside every listed group landing in EInfo.
            Assert.Equal(expected, new CNotifDistributor().getNotificationType(code));
        }
    }
}
