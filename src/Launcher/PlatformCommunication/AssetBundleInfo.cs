using System;

namespace Launcher.PlatformCommunication
{
    /// <summary>
    /// The game content bundle: the last segment of bundleUrl is the file's name in
    /// persistentDataPath, contentData.fileName the scene it holds.
    /// </summary>
    [Serializable]
    public class AssetBundleInfo
    {
        public string bundleUrl;
        public ContentData contentData;
    }

    [Serializable]
    public class ContentData
    {
        public string fileName;
    }
}
