using CyroDor;
using Xunit;
namespace ZenbeDor.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Runs() { Assert.Equal(1, (int)WinMsgLog.MsgType.ERROR); }
    }
}
