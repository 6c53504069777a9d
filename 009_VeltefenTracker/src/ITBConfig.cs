namespace Veltefen.Tracker
{
    /// <summary>
    /// The fluent settings of a TBConfig, as App.Start and the unmanaged setters take them.
    /// </summary>
    public interface ITBConfig
    {
        ITBConfig SetFilePath(string filePath);
        ITBConfig SetProductEdition(string productEdition);
        ITBConfig SetProductVersion(string productVersion);
        ITBConfig SetProductLanguage(string productLanguage);
        ITBConfig SetProductBuildNumber(string productBuildNumber);
        ITBConfig SetKeyType(KeyType keyType);
        ITBConfig SetPrivacyMode(TBPrivacyMode privacyMode);
        ITBConfig SetKeyExpired(bool keyExpired);
        ITBConfig SetKeyActivated(bool keyActivated);
        ITBConfig SetKeyBlacklisted(bool keyBlacklisted);
        ITBConfig SetKeyWhitelisted(bool keyWhitelisted);
    }
}
