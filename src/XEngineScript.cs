/*
 * Compiled LSL script that listens on a fixed chat channel and uses each heard message as a
 * texture on chosen faces of several linked prims. The update runs only when a looked-up detail of
 * the speaker matches the script owner's key. State entry opens the listener, and the listen
 * handler does the check and one bulk prim update.
 */
using System.Threading;
using OpenSim.Region.ScriptEngine.Shared;
using OpenSim.Region.ScriptEngine.Shared.ScriptBase;
using OpenSim.Region.ScriptEngine.XEngine;
using OpenSim.Region.ScriptEngine.Shared.Api.Interfaces;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;

namespace SecondLife
{
    public class XEngineScript : OpenSim.Region.ScriptEngine.XEngine.ScriptBase.XEngineScriptBase
    { 
        /// <summary>
        /// Channel passed to llListen on state entry, so the listen handler receives chat on this
        /// channel.
        /// </summary>
        private LSLInteger channel = 300301; 
        private LSLString message = ""; 
        /// <summary>
        /// Used for one face in place of the heard message; every other face in the update gets the
        /// message text.
        /// </summary>
        private LSLString texture1 = "a5d31268-f3f0-4f80-9080-364d0972c474"; 
         
        public XEngineScript(WaitHandle coopSleepHandle)
            : base(coopSleepHandle)
        { 
        } 

        public void default_event_state_entry() 
        {
            opensim_reserved_CheckForCoopTermination();
            llListen(channel, "", "00000000-0000-0000-0000-000000000000", ""); 
        } 
        public void default_event_listen(LSLInteger channel, LSLString name, LSLString id, LSLString message) 
        {
            opensim_reserved_CheckForCoopTermination();
            // Requests detail code 6 for the speaker and casts the returned list to a string, so
            // the comparison below works on its text form.
            LSLString speakerOwner = (LSLString)llGetObjectDetails(id, new list(6)); 
            LSLString owner = llGetOwner(); 
            // A message whose speaker detail differs from the owner key is ignored, with no reply.
            if ((owner == (string)speakerOwner)) 
            { 
                // The list repeats a six-value group that starts with 17: face, texture, repeats
                // (1,1), offset (0,0) and rotation 0. Between groups, 34 followed by a link number
                // changes the target link. Traced, the list sets link 8 face -1, link 7 face 0,
                // link 5 faces 0, 1, 2 and 7 (face 7 takes texture1), link 4 face 0, and link 3
                // faces 0, 4, 5, 6 and 7.
                llSetLinkPrimitiveParamsFast(8, new list(17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(7), 17, new LSLInteger(0), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(5), 17, new LSLInteger(0), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(5), 17, new LSLInteger(1), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(5), 17, new LSLInteger(2), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(5), 17, new LSLInteger(7), texture1, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(4), 17, new LSLInteger(0), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(3), 17, new LSLInteger(0), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(3), 17, new LSLInteger(4), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(3), 17, new LSLInteger(5), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(3), 17, new LSLInteger(6), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0), 34, new LSLInteger(3), 17, new LSLInteger(7), message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), new LSLInteger(0))); 
            } 
        } 
    }
}
