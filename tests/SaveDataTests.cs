/*
 * Round-trips a PlayerData through protobuf bytes and checks that its descriptor comes from
 * ProtoDataReflection.
 */
using Google.Protobuf;
using SaveDataPacket;
using Xunit;

public class SaveDataTests
{
    [Fact]
    public void PlayerDataReadsBackEqualThroughTheFirstCommitsDescriptor()
    {
        PlayerData data = new PlayerData { FlowMone = 12.5, NowTime = new SaveTime { Year = 2000, Month = 1, Day = 2 }, UnlockData = new UnLockData { GuideStep = 4 } };
        data.Industry.Add(new CompanyData { Typeid = "1", Staffs = new StaffInfo { Num = 3 } });
        data.UnlockData.FirstData.Add("7");
        Assert.Equal(data, PlayerData.Parser.ParseFrom(data.ToByteArray()));
        // PlayerData's descriptor file must be the very same object as
        // ProtoDataReflection.Descriptor.
        Assert.Same(ProtoDataReflection.Descriptor, PlayerData.Descriptor.File);
    }
}
