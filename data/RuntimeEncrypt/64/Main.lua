-- The game's Lua entry. LuaFrameWork runs this file at start, reads the two handlers below, loads
-- the modules under Lua/, then calls OnMainStart.

function OnMainStart()
    print("OnMainStart")
end

-- Messages sent to EventMsgType.LUA: the key, then the arguments unpacked.
function OnHandleEventMsg(key, ...)
    print("OnHandleEventMsg", key, ...)
end

function OnHandleNetMsg(key, ...)
    print("OnHandleNetMsg", key, ...)
end
