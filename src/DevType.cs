/// <summary>
/// The build the game runs as (GlobalSettings.Instance.Game.devType). Debug turns on the extra
/// logging, Release turns off LogHelper's log buffers, LOCAL shortens AssetMgr's pool time.
/// The settings file stores the number.
/// </summary>
public enum DevType
{
    LOCAL = 0,
    Debug = 1,
    Release = 2
}
