/*
 * Downloads asset bundles from URLs, keeps them in load order, and looks up assets by name across
 * all of them. LoadByURL is an iterator and must run as a coroutine to finish. GetByName only sees
 * bundles whose download has already completed.
 */
namespace Assets.Scripts.Common.Helpers
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class AssetBundlesRepository
    {
        private List<AssetBundle> assetBundles = new List<AssetBundle>();

        /// <summary>
        /// Waits for the download, then stores the bundle. An error string throws out of the
        /// coroutine. A download that yields no bundle is silently skipped.
        /// </summary>
        public IEnumerator LoadByURL(string bundleURL)
        {
            using (WWW www = new WWW(bundleURL))
            {
                yield return www;
                if (www.error != null)
                {
                    throw new System.Exception("WWW download had an error:" + www.error);
                }

                var bundle = www.assetBundle;
                if (bundle != null)
                {
                    assetBundles.Add(bundle);
                }
            }
        }

        /// <summary>
        /// Bundles are searched in load order. For each one, the direct name lookup is tried first,
        /// then every asset of type T is loaded and compared by its name. The first match wins, so
        /// an earlier bundle shadows a later one with the same name. Returns null when no bundle
        /// has the asset.
        /// </summary>
        public T GetByName<T>(string name) where T : Object
        {
            foreach (var ab in assetBundles)
            {
                var asset = ab.LoadAsset<T>(name);
                if (asset != null)
                {
                    return asset;
                }

                // This fallback loads every asset of type T in the bundle on each call that misses
                // the direct lookup.
                var all = ab.LoadAllAssets<T>();
                foreach (var oneOfAll in all)
                {
                    if (oneOfAll.name == name)
                    {
                        return oneOfAll;
                    }
                }
            }

            return null;
        }
    }
}
