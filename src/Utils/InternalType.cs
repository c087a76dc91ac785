namespace ModulPlus.Utils
{
    /// <summary>
    /// Which slot of a bolt group an entry fills; it decides the UDA names the entry writes.
    /// </summary>
    internal enum InternalType
    {
        Bolt,
        Nut1,
        Nut2,
        Washer1,
        Washer2,
        Washer3
    }
}
