namespace ValsaTor
{
    /// <summary>
    /// Marks the classes that are exported to Lua through a generated wrap.
    /// </summary>
    public interface IWrap
    {
    }
}
