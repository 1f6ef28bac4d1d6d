/*
 * Emits six JSON setup messages on standard output, then prints one summary line for each JSON
 * response read from standard input until input ends. The first argument feeds both activations.
 * The second is the integration GUID shared by both registrations and the tool change. The third
 * names the events instance, the fourth the action instance that is registered and subscribed, and
 * the fifth the tool reported. Exit code 1 means too few arguments, and 0 means input ran out.
 */
using System;
using AlveVik;
using Newtonsoft.Json;

namespace ZaldeVio.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // The code below indexes up to args[4], so with fewer than five arguments it prints
            // usage and returns 1.
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: ZaldeVio.Example <integrationIdentifier> <integrationGuid> <eventsInstanceGuid> <actionInstanceGuid> <toolId>");
                return 1;
            }

            Console.WriteLine(JsonConvert.SerializeObject(new KirosActivateSdkObject("EVENTS", args[0])));
            Console.WriteLine(JsonConvert.SerializeObject(new KirosActivateSdkObject("ACTION", args[0])));
            Console.WriteLine(JsonConvert.SerializeObject(new KirosResisterEventsObject(args[1], args[2])));
            Console.WriteLine(JsonConvert.SerializeObject(new KirosResisterActionsObject(args[1], args[3])));
            Console.WriteLine(JsonConvert.SerializeObject(new KirosSubscribeActionObject(args[3])));
            Console.WriteLine(JsonConvert.SerializeObject(new KirosToolChangeObject(args[4], args[1], args[2])));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Blank or whitespace-only lines between messages are skipped rather than parsed.
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                KirosResponseBaseObject response = JsonConvert.DeserializeObject<KirosResponseBaseObject>(line);
                string text = response.verb + " " + response.path + " " + response.result?.code;

                // Only responses carrying an actionId get parameter details. The null-conditional
                // reads leave a missing result or payload as empty text.
                if (response.payload?.actionId != null)
                {
                    // Substitutes an empty parameters object when the payload has none, so the
                    // field reads below do not dereference null.
                    KirosResponsePayloadParameters p = response.payload.parameters ?? new KirosResponsePayloadParameters();
                    text += " " + response.payload.actionId + " delta=" + p.delta + " ratchetDelta=" + p.ratchetDelta
                        + " currentTool=" + p.currentTool + " currentToolOption=" + p.currentToolOption;
                }

                Console.WriteLine(text);
            }

            return 0;
        }
    }
}
