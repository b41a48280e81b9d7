/*
 * Base for tasks that load one Resources asset asynchronously. Progress is 0 until a subclass
 * assigns the request, and Asset reads the loaded object.
 */
using System;
using Assets.Scripts.Common.Helpers;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public abstract class AbstractPrefabPreloaderTask : AbstractPreloaderTask
  {
    protected AsyncOperation resourceRequest;

    public UnityEngine.Object Asset { get { return (this.resourceRequest as ResourceRequest).asset; } }

    public override float Progress { get { return this.resourceRequest != null ? this.resourceRequest.progress : 0f; } }    
  }
}
