/*
 * Defines plain data objects for a message protocol in which each outgoing request is a verb, an
 * API path and, for most requests, a nested payload, plus the shapes used to hold incoming
 * replies. Each request class fills its own verb, path and payload in its constructor, so callers
 * pass only identifiers: an integration GUID, plus a separate instance GUID for the events side or
 * the action side. KirosMessageCommonInstance is shared by the tool-change, event-registration and
 * action-registration payloads and tags them with "EVENTS" or "ACTION". The event and action lists
 * are fixed in code, and the tool-change event uses an id that is among the registered events.
 */
using System.Collections.Generic;

namespace AlveVik
{
    public class AlveVik
    {
        public AlveVik()
        {
        }
    }

    public class KirosActivateSdkPayloadObject
    {
        public string sdkType { get; set; }
        public string integrationIdentifier { get; set; }

        public KirosActivateSdkPayloadObject()
        {
        }
    }

    public class KirosActivateSdkObject
    {
        public string path { get; set; }
        public string verb { get; set; }

        public KirosActivateSdkPayloadObject payload { get; set; }

        /// <summary>
        /// Builds the activation request; neither identifier is checked, so null arguments are
        /// stored as null in the payload.
        /// </summary>
        public KirosActivateSdkObject(string sdkType, string integrationIdentifier) 
        {
            verb = "SET";
            path = "/api/v1/integration/activate";

            payload = new KirosActivateSdkPayloadObject();
            payload.sdkType = sdkType;
            payload.integrationIdentifier = integrationIdentifier;
        }
    }

    public class KirosToolChangeData
    { 
        public string toolId { get; set; }
        public bool resetOptions { get; set; }

        public KirosToolChangeData()
        {
        }
    }

    public class KirosToolChangeCurrent
    {
        public KirosToolChangeData data { get; set; }

        public KirosToolChangeCurrent()
        {
        }
    }

    public class KirosMessageCommonInstance
    {
        public string sdkType { get; set; }
        public string integrationGuid { get; set; }
        public string instanceGuid { get; set; }

        /// <summary>
        /// Parameters come in the order sdkType, instanceGuid, integrationGuid, which differs from
        /// the property order above; the callers in this file pass the instance GUID second, and
        /// swapping the two strings would still compile.
        /// </summary>
        public KirosMessageCommonInstance(string sdkType, string instanceGuid, string integrationGuid)
        {
            this.sdkType = sdkType;
            this.instanceGuid = instanceGuid;
            this.integrationGuid = integrationGuid;
        }
    }

    public class KirosToolChangePayload
    {
        public string eventId { get; set; }

        public KirosToolChangeCurrent current { get; set; }
        public KirosMessageCommonInstance instance { get; set; }

        public KirosToolChangePayload()
        {
        }
    }

    public class KirosToolChangeObject
    {
        public string path { get; set; }
        public string verb { get; set; }

        public KirosToolChangePayload payload { get; set; }

        /// <summary>
        /// Builds a "tool_change" event for the events instance; that id is one of the three listed
        /// by KirosResisterEventsObject. resetOptions is always sent as false from this
        /// constructor.
        /// </summary>
        public KirosToolChangeObject(string currentTool, string integrationGuid, string instanceGuidEvents)
        {
            verb = "SET";
            path = "/api/v1/events/update";

            payload = new KirosToolChangePayload();
            payload.eventId = "tool_change";
            // The nested current and data objects must be created before their fields are set,
            // otherwise assigning toolId would throw a NullReferenceException.
            payload.current = new KirosToolChangeCurrent();
            payload.current.data = new KirosToolChangeData();
            payload.current.data.toolId = currentTool;
            payload.current.data.resetOptions = false;

            // Uses the same "EVENTS" tag and events instance GUID as the event registration, so
            // both messages name one instance.
            payload.instance = new KirosMessageCommonInstance("EVENTS", instanceGuidEvents, integrationGuid);
        }
    }

    public class TaskOptions
    {
        public string current_tool { get; set; }
        public string current_tool_option { get; set; }

        public TaskOptions()
        {
        }
    }

    public class ToolOption
    {
        public string name { get; set; }
        public string value { get; set; }

        public ToolOption()
        {
        }
    }

    public class KirosResponseResult
    {
        public string code { get; set; }
        public string what { get; set; }

        public KirosResponseResult()
        { }
    }

    /// <summary>
    /// Every parameter is kept as a string, including delta and ratchetDelta, so any numeric use
    /// needs parsing by the caller.
    /// </summary>
    public class KirosResponsePayloadParameters
    {
        public string taskId { get; set; }
        public string state { get; set; }
        public string delta { get; set; }
        public string ratchetDelta { get; set; }
        public string currentTool { get; set; }
        public string currentToolOption { get; set; }

        public KirosResponsePayloadParameters()
        { }
    }

    public class KirosResponsePayload
    {
        public string type { get; set; }
        public string integrationGuid { get; set; }
        public string instanceGuid { get; set; }
        public string sdkType { get; set; }
        public string actionId { get; set; }
        public KirosResponsePayloadParameters parameters { get; set; }

        public KirosResponsePayload()
        { }
    }

    /// <summary>
    /// Top-level shape of an incoming message: msgId, verb, path and origin identify it, result
    /// holds a code and a text, and payload names an action through actionId together with its
    /// parameters.
    /// </summary>
    public class KirosResponseBaseObject
    {
        public string msgId { get; set; }
        public string verb { get; set; }
        public string path { get; set; }
        public string origin { get; set; }

        public KirosResponseResult result { get; set; }
        public KirosResponsePayload payload { get; set; }

        public KirosResponseBaseObject()
        { }
    }

    public class KirosResisterEventsItem
    {
        public string eventId { get; set; }

        public KirosResisterEventsItem(string eventId)
        {
            this.eventId = eventId;
        }
    }

    public class KirosResisterEventsPayload
    {
        public KirosMessageCommonInstance instance { get; set; }
        public List<KirosResisterEventsItem> events { get; set; }

        public KirosResisterEventsPayload() { }
    }

    public class KirosResisterEventsObject
    {
        public string verb { get; set; }
        public string path { get; set; }
        public KirosResisterEventsPayload payload { get; set; }

        /// <summary>
        /// Registers three event ids in a fixed order: generic_event, tool_change and tool_update;
        /// an event built with any other eventId is not among those registered here.
        /// </summary>
        public KirosResisterEventsObject(string integrationGuid, string instanceGuidEvents)
        {
            verb = "SET";
            path = "/api/v1/events/schemes";

            payload = new KirosResisterEventsPayload();

            payload.instance = new KirosMessageCommonInstance("EVENTS", instanceGuidEvents, integrationGuid);

            payload.events = new List<KirosResisterEventsItem>();
            payload.events.Add(new KirosResisterEventsItem("generic_event"));
            payload.events.Add(new KirosResisterEventsItem("tool_change"));
            payload.events.Add(new KirosResisterEventsItem("tool_update"));
        }
    }

    public class KirosResisterActionsItem
    {
        public string actionId { get; set; }
        public string name { get; set; }

        public KirosResisterActionsItem(string actionId, string name)
        {
            this.actionId = actionId;
            this.name = name;
        }
    }

    public class KirosResisterActionsPayload
    {
        public KirosMessageCommonInstance instance { get; set; }
        public List<KirosResisterActionsItem> actions { get; set; }

        public KirosResisterActionsPayload() { }
    }

    public class KirosResisterActionsObject
    {
        public string verb { get; set; }
        public string path { get; set; }
        public KirosResisterActionsPayload payload { get; set; }

        /// <summary>
        /// Registers six actions on the action instance, each pairing an actionId with a name
        /// constant; KirosResponsePayload carries an actionId field of the same string kind.
        /// </summary>
        public KirosResisterActionsObject(string integrationGuid, string instanceGuidAction)
        {
            verb = "SET";
            path = "/api/v1/actions/register";

            payload = new KirosResisterActionsPayload();

            // Tagged "ACTION" rather than "EVENTS", using the action instance GUID that also goes
            // into the subscribe path.
            payload.instance = new KirosMessageCommonInstance("ACTION", instanceGuidAction, integrationGuid);

            payload.actions = new List<KirosResisterActionsItem>();
            payload.actions.Add(new KirosResisterActionsItem("thumbwheel_turn_action", "PLUGIN_THUMBWHEEL_TURN"));
            payload.actions.Add(new KirosResisterActionsItem("controlid_click_action", "PLUGIN_CONTROLID_CLICK"));
            payload.actions.Add(new KirosResisterActionsItem("activate_plugin", "PLUGIN_ACTIVATE_ACTION"));
            payload.actions.Add(new KirosResisterActionsItem("deactivate_plugin", "PLUGIN_DEACTIVATE_ACTION"));
            payload.actions.Add(new KirosResisterActionsItem("crown_touch_action", "PLUGIN_CROWN_TOUCH"));
            payload.actions.Add(new KirosResisterActionsItem("crown_turn_action", "PLUGIN_CROWN_TURN"));
        }
    }

    public class KirosSubscribeActionObject
    {
        public string verb { get; set; }
        public string path { get; set; }

        /// <summary>
        /// Builds a SUBSCRIBE request with no payload property, whose path embeds the action
        /// instance GUID: for example "abc" gives "/api/v1/integration/sdk/abc/action/invoke". A
        /// null GUID concatenates as an empty string, giving
        /// "/api/v1/integration/sdk//action/invoke".
        /// </summary>
        public KirosSubscribeActionObject(string instanceGuidAction)
        {
            verb = "SUBSCRIBE";
            path = "/api/v1/integration/sdk/" + instanceGuidAction + "/action/invoke";
        }
    }

}
