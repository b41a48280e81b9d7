/*
 * Supplies assets either by name from asset bundles or from Resources asynchronously, with no more
 * than MaxSimultaneousLoadings Resources loads running at once. LoadAsync answers immediately from
 * a finished cached request. Otherwise it starts a loading coroutine if a slot is free, or queues
 * a replay of the whole call. Callbacks for a path wait in a per-path queue. When a load ends, the
 * coroutine passes the asset, or the default, to each waiting callback, then replays queued calls
 * while slots are free. Init reads a table-of-contents text resource that AssetExist checks
 * against.
 */
namespace Assets.Scripts.Billiards.App.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Assets.Scripts.Common.Helpers;

    using UnityEngine;

    public class AssetsManager
    {
        [Inject]
        public AssetBundlesRepository AssetsBundlesRepository { get; set; }

        public T GetAsset<T>(string name) where T : UnityEngine.Object
        {
            return this.AssetsBundlesRepository.GetByName<T>(name);
        }

        [Inject]
        public ICoroutineRunner CoroutineRunner { get; set; }

        /// <summary>
        /// LoadAsync calls deferred because every loading slot was busy; replayed in order as loads
        /// finish.
        /// </summary>
        private Queue<Action> resourceRequestQueue = new Queue<Action>();

        /// <summary>
        /// One request per path, kept after completion so later calls for that path are answered
        /// from it.
        /// </summary>
        private Dictionary<string, ResourceRequest> resourceCache =
            new Dictionary<string, ResourceRequest>();

        /// <summary>
        /// Callbacks waiting for a path whose load has not finished yet.
        /// </summary>
        private Dictionary<string, Queue<Action<UnityEngine.Object>>> pendingOnLoadedActions =
            new Dictionary<string, Queue<Action<UnityEngine.Object>>>();

        public uint MaxSimultaneousLoadings { get; set; }

        private uint LoadingsCount { get; set; }

        public AssetsManager()
        {
            this.MaxSimultaneousLoadings = 4;
            this.LoadingsCount = 0;
        }

        private HashSet<string> toc;

        [PostConstruct]
        public void Init()
        {
            try
            {
                // Splits on CRLF or LF; with StringSplitOptions.None, empty lines become empty
                // entries. If this throws, a warning is logged and toc is left unset.
                var tocString = Resources.Load<TextAsset>("toc").text ?? string.Empty;
                this.toc = new HashSet<string>(tocString.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
            }
            catch (Exception e)
            {
                Debug.LogWarning(
                    string.Format("Cannot parse resource table of contents: {0}", e.Message));
            }
        }

        public bool AssetExist(string path)
        {
            // Lookup uses backslashes, so "ui/ball" is checked as "ui\ball".
            path = path.Replace('/', '\\');
            return this.toc.Contains(path);
        }

        public void LoadAsync<T>(
            string path,
            Action<UnityEngine.Object> onResourceLoaded,
            T defaultResource = default(T))
            where T : UnityEngine.Object
        {
            // A cached request that is not done yet falls through to queue the callback.
            if (this.resourceCache.ContainsKey(path))
            {
                var request = this.resourceCache[path];
                if (request.isDone)
                {
                    var resource = request.asset as T;
                    resource = resource ?? defaultResource;
                    onResourceLoaded(resource);
                    return;
                }
            }
            else if (this.LoadingsCount < this.MaxSimultaneousLoadings)
            {
                // New path with a free slot: the load starts, and the callback is queued below.
                // The coroutine reads that queue only after the request completes.
                this.CoroutineRunner.StartCoroutine(this.StartLoadingAsync(path, defaultResource));
            }
            else
            {
                // Every slot is busy, so the whole call is replayed later; no callback is queued
                // now.
                this.resourceRequestQueue.Enqueue(() => { this.LoadAsync(path, onResourceLoaded, defaultResource); });
                return;
            }

            Queue<Action<UnityEngine.Object>> queue = null;
            // The first caller for a path creates its callback queue.
            if (!this.pendingOnLoadedActions.ContainsKey(path))
            {
                queue = new Queue<Action<UnityEngine.Object>>();
                this.pendingOnLoadedActions[path] = queue;
            }

            queue = queue ?? this.pendingOnLoadedActions[path];
            queue.Enqueue(onResourceLoaded);
        }

        private IEnumerator StartLoadingAsync<T>(string path, T defaultResource) where T : UnityEngine.Object
        {
            // The slot is counted before the load starts.
            this.LoadingsCount++;
            var request = Resources.LoadAsync<T>(path);
            this.resourceCache.Add(path, request);
            yield return request;
            this.LoadingsCount--;
            var resource = request.asset as T;
            resource = resource ?? defaultResource;
            var actions = this.pendingOnLoadedActions[path];
            // Each callback is wrapped in a try, so one that throws is logged and the rest still
            // run.
            while (actions.Count > 0)
            {
                try
                {
                    actions.Dequeue()(resource);
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.Message);
                }
            }

            // Each replay may start a load and raise the count. With a maximum of 4, after one
            // load ends and leaves 3 running, one queued call starts a fourth and the loop stops.
            while (this.LoadingsCount < this.MaxSimultaneousLoadings && this.resourceRequestQueue.Count > 0)
            {
                this.resourceRequestQueue.Dequeue()();
            }
        }
    }
}
