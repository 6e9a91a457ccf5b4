using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>WindowsAssitant: the program starts, serves the WebSocket and answers the main client's commands.</summary>
    public class WebSocketTests : IClassFixture<AssistantProcess>
    {
        readonly AssistantProcess assistant;

        public WebSocketTests(AssistantProcess assistant)
        {
            this.assistant = assistant;
        }

        [Fact]
        public void AnswersAHeartbeatAndKeepsBeating()
        {
            JObject reply = JObject.Parse(assistant.Send("{\"command\":\"heartBeat\",\"data\":{},\"version\":\"1\"}"));
            Assert.Equal("heartBeat", (string)reply["command"]);
            Assert.Equal(0, (int)reply["code"]);
            Assert.Equal("heartBeat success", (string)reply["msg"]);
            Assert.True(assistant.WaitFor("[stdout][heartbeat]", 10));
        }

        [Fact]
        public void RefusesWhatIsNoCommand()
        {
            JObject reply = JObject.Parse(assistant.Send("{\"command\":\"noSuchCommand\",\"data\":{}}"));
            Assert.Equal(1, (int)reply["code"]);
            Assert.Equal("Error Command", (string)reply["msg"]);
            Assert.Equal("", assistant.Send("not json"));
        }
    }
}
