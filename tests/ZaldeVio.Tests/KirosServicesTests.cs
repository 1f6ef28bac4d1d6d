/*
 * Pins the exact JSON each outgoing message type produces and checks that incoming response and
 * option JSON binds to the expected fields. Outgoing tests serialize with Json.NET, swap double
 * quotes for single ones and compare whole strings, so property order, names and every literal
 * value must match. Incoming tests deserialize hand-written JSON and inspect individual fields.
 */
using System.Collections.Generic;
using AlveVik;
using Newtonsoft.Json;
using Xunit;

namespace ZaldeVio.Tests
{
    public class KirosServicesTests
    {
        /// <summary>
        /// This is the instance block expected for the events instance, with integration GUID ig-1
        /// and instance GUID ev-2. It is shared by the event-scheme and tool-change expectations,
        /// where it sits at different positions inside the payload.
        /// </summary>
        private const string Instance = "'instance':{'sdkType':'EVENTS','integrationGuid':'ig-1','instanceGuid':'ev-2'}";

        /// <summary>
        /// Swapping quotes lets expected strings be written without escapes. A single quote inside
        /// a serialized value would look the same as a swapped delimiter, so the test values
        /// contain none.
        /// </summary>
        private static string Serialize(object message)
        {
            return JsonConvert.SerializeObject(message).Replace('"', '\'');
        }

        [Fact]
        public void ActivationSerializesToActivatePath()
        {
            string json = Serialize(new KirosActivateSdkObject("ACTION", "com.alvevik.zalde"));

            // Here path comes before verb, while the schemes, register and subscribe messages put
            // verb first. Each expected order follows that type's serializer output.
            Assert.Equal("{'path':'/api/v1/integration/activate','verb':'SET','payload':{'sdkType':'ACTION','integrationIdentifier':'com.alvevik.zalde'}}", json);
        }

        [Fact]
        public void EventSchemesListThreeEventsForEventsInstance()
        {
            string json = Serialize(new KirosResisterEventsObject("ig-1", "ev-2"));

            // Expects exactly three events in this order, so adding, removing or reordering one
            // breaks this assertion.
            Assert.Equal("{'verb':'SET','path':'/api/v1/events/schemes','payload':{" + Instance
                + ",'events':[{'eventId':'generic_event'},{'eventId':'tool_change'},{'eventId':'tool_update'}]}}", json);
        }

        [Fact]
        public void ActionsRegisterSixActionsForActionInstance()
        {
            string json = Serialize(new KirosResisterActionsObject("ig-1", "ac-3"));

            // Action registration uses sdkType ACTION and lists six actions, each with an actionId
            // and a name key, in the order asserted.
            Assert.Equal("{'verb':'SET','path':'/api/v1/actions/register','payload':{"
                + "'instance':{'sdkType':'ACTION','integrationGuid':'ig-1','instanceGuid':'ac-3'},'actions':["
                + "{'actionId':'thumbwheel_turn_action','name':'PLUGIN_THUMBWHEEL_TURN'},"
                + "{'actionId':'controlid_click_action','name':'PLUGIN_CONTROLID_CLICK'},"
                + "{'actionId':'activate_plugin','name':'PLUGIN_ACTIVATE_ACTION'},"
                + "{'actionId':'deactivate_plugin','name':'PLUGIN_DEACTIVATE_ACTION'},"
                + "{'actionId':'crown_touch_action','name':'PLUGIN_CROWN_TOUCH'},"
                + "{'actionId':'crown_turn_action','name':'PLUGIN_CROWN_TURN'}]}}", json);
        }

        [Fact]
        public void SubscriptionPutsActionInstanceInPath()
        {
            string json = Serialize(new KirosSubscribeActionObject("ac-3"));

            // The action instance GUID is embedded in the path, and the serialized message has no
            // payload.
            Assert.Equal("{'verb':'SUBSCRIBE','path':'/api/v1/integration/sdk/ac-3/action/invoke'}", json);
        }

        [Fact]
        public void ToolChangeReportsToolWithoutResettingOptions()
        {
            string json = Serialize(new KirosToolChangeObject("brush", "ig-1", "ev-2"));

            // A tool change serializes resetOptions as false, and the instance block follows
            // current inside the payload.
            Assert.Equal("{'path':'/api/v1/events/update','verb':'SET','payload':{'eventId':'tool_change',"
                + "'current':{'data':{'toolId':'brush','resetOptions':false}}," + Instance + "}}", json);
        }

        [Fact]
        public void ActionInvocationReadsIntoResponseWithNumbersAsStrings()
        {
            // delta and ratchetDelta arrive as JSON numbers. The assertions below show they land
            // in string fields, so -3 is read as "-3".
            string json = "{\"msgId\":\"m-7\",\"verb\":\"SET\",\"path\":\"/api/v1/integration/sdk/ac-3/action/invoke\",\"origin\":\"device\","
                + "\"result\":{\"code\":\"200\",\"what\":\"OK\"},\"payload\":{\"type\":\"action\",\"actionId\":\"crown_turn_action\","
                + "\"parameters\":{\"delta\":-3,\"ratchetDelta\":1,\"currentTool\":\"brush\",\"currentToolOption\":\"size\"}}}";

            KirosResponseBaseObject response = JsonConvert.DeserializeObject<KirosResponseBaseObject>(json);

            Assert.Equal("m-7", response.msgId);
            Assert.Equal("/api/v1/integration/sdk/ac-3/action/invoke", response.path);
            Assert.Equal("200", response.result.code);
            Assert.Equal("crown_turn_action", response.payload.actionId);
            Assert.Equal("-3", response.payload.parameters.delta);
            Assert.Equal("1", response.payload.parameters.ratchetDelta);
            Assert.Equal("brush", response.payload.parameters.currentTool);
            Assert.Equal("size", response.payload.parameters.currentToolOption);
        }

        [Fact]
        public void OptionsReadByTheirOwnNames()
        {
            // Option keys are snake_case, current_tool and current_tool_option, matched to fields
            // with the same names.
            TaskOptions options = JsonConvert.DeserializeObject<TaskOptions>("{\"current_tool\":\"brush\",\"current_tool_option\":\"opacity\"}");
            List<ToolOption> tools = JsonConvert.DeserializeObject<List<ToolOption>>("[{\"name\":\"opacity\",\"value\":\"40\"},{\"name\":\"size\",\"value\":\"12\"}]");

            Assert.Equal("brush", options.current_tool);
            Assert.Equal("opacity", options.current_tool_option);
            // Comparing name:value pairs checks both the values and that the list keeps the JSON
            // array order.
            Assert.Equal(new[] { "opacity:40", "size:12" }, tools.ConvertAll(t => t.name + ":" + t.value));
        }
    }
}
