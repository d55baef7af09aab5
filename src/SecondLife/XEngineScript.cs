/*
 * Listens on one fixed channel and applies heard text across linked parts. State entry opens the
 * listener. The listen handler checks the speaker and, if it passes, sets links 2 through 20 in a
 * single call. The handler's parameters shadow both fields, so the text applied is the received
 * message.
 */
using OpenSim.Region.ScriptEngine.Shared;
using LSLInteger = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLInteger;
using LSLString = OpenSim.Region.ScriptEngine.Shared.LSL_Types.LSLString;
using list = OpenSim.Region.ScriptEngine.Shared.LSL_Types.list;
using Vector3 = OpenSim.Region.ScriptEngine.Shared.LSL_Types.Vector3;
using OpenSim.Region.ScriptEngine.XEngine;
using OpenSim.Region.ScriptEngine.XEngine.ScriptBase;

namespace SecondLife { 
public class XEngineScript:XEngineScriptBase {
/// <summary>
/// Channel the listener opens in state entry; speakers must use it to be heard.
/// </summary>
LSLInteger channel = new LSLInteger(171800);

LSLString message = new LSLString("");

public XEngineScript(System.Threading.WaitHandle coopSleepHandle) : base(coopSleepHandle) {}

public void
default_event_state_entry()
{
    opensim_reserved_CheckForCoopTermination();
    // The empty name, null key and empty message add no filter, so all chat on the channel reaches
    // the listen handler.
    llListen(channel, "", "00000000-0000-0000-0000-000000000000", "");
}

public void
default_event_listen(LSLInteger channel, LSLString name, LSLString id, LSLString message)
{
    opensim_reserved_CheckForCoopTermination();
    // Fetches detail code 6 for the speaker and casts the returned list to a string so it can be
    // compared with this object's owner key.
    LSLString owner = (LSLString)llGetObjectDetails(id, new list(6));
    LSLString reciver = llGetOwner();
    // Only a match updates the links; other speakers are ignored without reply.
    if (reciver == (string)owner)
    {
        // The first block targets link 2, and each later block follows PRIM_LINK_TARGET with its
        // link number. Each block is rule 17 with a face, the message as texture, repeats 1,1,
        // zero offset and rotation 0. Face -1 covers every face, while links 3 and 19 get face 0
        // only.
        llSetLinkPrimitiveParamsFast(2, new list(17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 3, 17, 0, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 4, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 5, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 6, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 7, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 8, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 9, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 10, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 11, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 12, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 13, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 14, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 15, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 16, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 17, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 18, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 19, 17, 0, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0, PRIM_LINK_TARGET, 20, 17, -1, message, new Vector3(1, 1, 0), new Vector3(0, 0, 0), 0));
    }
}
}
}
