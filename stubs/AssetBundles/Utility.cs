/*
 * Plain stand-in for the AssetBundleManager Utility class: builds the location of a named bundle
 * under the bundle root.
 */
namespace AssetBundles
{
    public static class Utility
    {
        public static string BundleRoot = "AssetBundles";

        public static string GetAssetBundlePath(string bundleName)
        {
            return BundleRoot + "/" + bundleName;
        }
    }
}
