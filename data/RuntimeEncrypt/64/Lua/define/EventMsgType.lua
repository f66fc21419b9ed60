-- A module of the Lua folder. LuaFrameWork loads the files under Lua/<package>/ in its package
-- order before OnMainStart and keeps what each returns as Lua.<package>.<file>: this one is
-- Lua.define.EventMsgType, the receivers of MessageMgr (C# enums reach Lua as their numbers).
return { LUA = 1, CSHARP = 2 }
