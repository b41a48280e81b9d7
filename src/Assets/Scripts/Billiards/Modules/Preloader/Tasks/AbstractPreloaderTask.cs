/*
 * Base for preloader tasks. Start runs TaskCoroutine on the injected runner. Subclasses yield
 * their work and end with base.TaskCoroutine, which marks the task done and raises OnComplete.
 */
using System;
using System.Collections;
using Assets.Scripts.Common.Helpers;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public abstract class AbstractPreloaderTask
  {
    public event EventHandler OnComplete;

    [Inject]
    public ICoroutineRunner CoroutineRunner { get; set; }

    public int LoadingSequenceId { get; internal set; }

    protected bool internalIsDone { get; set; }

    public void Start()
    {
      CoroutineRunner.StartCoroutine(TaskCoroutine());
    }

    /// <summary>
    /// Not an iterator, so calling it marks the task done at once and returns null; a subclass
    /// yielding it then waits one frame.
    /// </summary>
    protected virtual IEnumerator TaskCoroutine()
    {
      OnTaskDone();
      return null;
    }

    protected void OnTaskDone()
    {
      internalIsDone = true;      
      if (OnComplete != null)
      {      
        OnComplete(this, null);
      }
    }

    public virtual bool IsDone { get { return internalIsDone; } }

    public abstract float Progress { get; }
  }
}
