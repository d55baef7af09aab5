// Stands in for OpenSim, the region server that hosts the script: the LSL types and calls that it uses, and a plain region.
using System;
using System.Collections.Generic;
using System.Threading;

namespace OpenSim.Region.ScriptEngine.Shared
{
    public class LSL_Types
    {
        public record struct LSLInteger(int value)
        {
            public static implicit operator int(LSLInteger i) => i.value;
        }

        public record struct LSLString(string value)
        {
            public static implicit operator string(LSLString s) => s.value;
            public static implicit operator LSLString(string s) => new(s);
            public static explicit operator LSLString(list l) => new(string.Concat(l.Data));
            public override string ToString() => value;
        }

        public class list(params object[] data)
        {
            public object[] Data = data;
        }

        public record struct Vector3(double x, double y, double z);
    }
}

namespace OpenSim.Region.ScriptEngine.XEngine.ScriptBase
{
    using OpenSim.Region.ScriptEngine.Shared;

    public class XEngineScriptBase
    {
        public const int PRIM_LINK_TARGET = 34;
        public string Owner;
        public Dictionary<string, string> Owners = new();
        public int Channel;
        public Dictionary<(int Link, int Face), string> Textures = new();

        public XEngineScriptBase(WaitHandle coopSleepHandle) {}

        public void opensim_reserved_CheckForCoopTermination() {}

        /// <summary>
        /// Records only the channel, unlike LSL's llListen, which also filters heard chat by the
        /// name, key and message given.
        /// </summary>
        public void llListen(int channel, string name, string id, string message) => Channel = channel;

        public string llGetOwner() => Owner;

        // OBJECT_OWNER: an avatar, a key that is no object of the region's, is its own owner.
        public LSL_Types.list llGetObjectDetails(string id, LSL_Types.list details) => new(Owners.GetValueOrDefault(id, id));

        /// <summary>
        /// Reads any rule other than PRIM_LINK_TARGET as PRIM_TEXTURE and keeps only its face and
        /// texture, where OpenSim handles every PRIM_* rule.
        /// </summary>
        public void llSetLinkPrimitiveParamsFast(int link, LSL_Types.list rules)
        {
            for (int i = 0; i < rules.Data.Length;)
            {
                if ((int)rules.Data[i++] == PRIM_LINK_TARGET)
                    link = (int)rules.Data[i++];
                else // PRIM_TEXTURE: face, texture, repeats, offsets, rotation
                {
                    Textures[(link, (int)rules.Data[i])] = rules.Data[i + 1].ToString();
                    i += 5;
                }
            }
        }
    }

    public class Region
    {
        public static void Main(string[] args)
        {
            var script = new SecondLife.XEngineScript(new ManualResetEvent(false)) { Owner = args[0] };
            foreach (var arg in args[1..])
            {
                var pair = arg.Split('=');
                script.Owners[pair[0]] = pair[1];
            }
            script.default_event_state_entry();
            Console.WriteLine(script.Channel);
            while (Console.ReadLine() is string line)
            {
                var chat = line.Split(' ', 3);
                if (int.Parse(chat[0]) == script.Channel)
                    script.default_event_listen(new(script.Channel), "", chat[1], chat[2]);
            }
            foreach (var texture in script.Textures)
                Console.WriteLine($"{texture.Key.Link} {texture.Key.Face} {texture.Value}");
        }
    }
}
