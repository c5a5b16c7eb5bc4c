// Stand-in for the region server's script API (XEngine): only what XEngineScript calls.
using System.Collections.Generic;
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared.LSL_Types;

namespace OpenSim.Region.ScriptEngine.Shared.ScriptBase
{
}

namespace OpenSim.Region.ScriptEngine.Shared.Api.Interfaces
{
}

namespace OpenSim.Region.ScriptEngine.Shared.LSL_Types
{
    public struct LSLInteger
    {
        public int value;

        public LSLInteger(int i)
        {
            value = i;
        }

        public static implicit operator LSLInteger(int i)
        {
            return new LSLInteger(i);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct LSLString
    {
        private string text;

        public static implicit operator LSLString(string s)
        {
            return new LSLString { text = s };
        }

        public static implicit operator string(LSLString s)
        {
            return s.text;
        }

        public static explicit operator LSLString(list l)
        {
            return string.Concat(l.Data);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class list
    {
        public object[] Data;

        public list(params object[] items)
        {
            Data = items;
        }
    }

    public struct Vector3
    {
        /// <summary>
        /// This stub discards x, y and z, while OpenSim's Vector3 keeps them as fields.
        /// </summary>
        public Vector3(double x, double y, double z)
        {
        }
    }
}

namespace OpenSim.Region.ScriptEngine.XEngine.ScriptBase
{
    public class XEngineScriptBase
    {
        // The region's state; Faces maps (link, face) to texture.
        public string Owner;
        public Dictionary<string, string> Owners = new();
        public List<int> Listens = new();
        public Dictionary<(int, int), string> Faces = new();
        private WaitHandle coopSleepHandle;

        public XEngineScriptBase(WaitHandle coopSleepHandle)
        {
            this.coopSleepHandle = coopSleepHandle;
        }

        public void opensim_reserved_CheckForCoopTermination()
        {
            if (coopSleepHandle.WaitOne(0))
            {
                throw new ThreadInterruptedException();
            }
        }

        /// <summary>
        /// This stub returns nothing, while OpenSim's llListen returns a listen handle.
        /// </summary>
        public void llListen(LSLInteger channel, string name, string id, string msg)
        {
            Listens.Add(channel.value);
        }

        public LSLString llGetOwner()
        {
            return Owner;
        }

        // OBJECT_OWNER only.
        public list llGetObjectDetails(LSLString id, list details)
        {
            return Owners.TryGetValue(id, out string owner) ? new list(owner) : new list();
        }

        public void llSetLinkPrimitiveParamsFast(LSLInteger link, list rules)
        {
            object[] data = rules.Data;
            int target = link.value;
            for (int i = 0; i < data.Length;)
            {
                // PRIM_LINK_TARGET (34): link. PRIM_TEXTURE (17): face, texture, repeats, offsets, rotation.
                if (int.Parse(data[i].ToString()) == 34)
                {
                    target = int.Parse(data[i + 1].ToString());
                    i += 2;
                }
                else
                {
                    Faces[(target, int.Parse(data[i + 1].ToString()))] = data[i + 2].ToString();
                    i += 6;
                }
            }
        }
    }
}
