namespace ValsaTor
{
    /// <summary>
    /// How a loaded asset bundle is released: kept for the whole run, or unloaded once nothing
    /// references it any more.
    /// </summary>
    public enum ABUnLoadType
    {
        DO_NOT_UN_LOAD,
        UN_LOAD_IN_NO_REF
    }
}
