namespace Veltefen.Cryptography
{
    /// <summary>
    /// CallHome reaches the crypto helpers under this name; they are those of Veltefen.Tracker.Common.
    /// </summary>
    class Common : Veltefen.Tracker.Common
    {
    }
}
