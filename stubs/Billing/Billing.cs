// Stand-in for the in-app billing plug-in: the store is not loaded and nothing is bought. Only a
// test's own call may set either.
public static class GoogleIABIntegration
{
    public static bool Loaded;

    public static bool IsLoaded()
    {
        return Loaded;
    }
}

public static class IAPRegistry
{
    public static bool PurchasedRemoveAdsIAP;
}
