/*
 * Runs preloader tasks in groups ordered by sequence id. AddTask creates, injects and registers
 * each task, and Start launches the lowest group. Each completion checks whether the current group
 * has finished before launching the next higher id. Once no higher id remains, OnComplete fires,
 * and Progress averages over every task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.injector.api;

namespace Assets.Scripts.Billiards.Modules.Preloader.Tasks
{
  public class AssetsPreloaderTaskManager
  {
    public event EventHandler OnComplete;

    [Inject]
    public IInjector Injector { get; set; }

    private List<AbstractPreloaderTask> tasks = new List<AbstractPreloaderTask>();

    /// <summary>
    /// Starts at -1 so that the first search finds every task whose id is 0 or above.
    /// </summary>
    private int currentSequenceId = -1;

    public float Progress
    {
      // A finished task counts as 1. For example, four tasks with two done and one at 0.5 give 2.5
      // / 4 = 0.625.
      get { return this.tasks.Count == 0 ? 0f : this.tasks.Sum(t => t.IsDone ? 1f : t.Progress) / this.tasks.Count; }
    }

    public void AddTask<T>(int sequenceId) where T : AbstractPreloaderTask, new()
    {
      var task = new T();
      this.Injector.Inject(task);
      task.LoadingSequenceId = sequenceId;
      task.OnComplete += this.OnTaskComplete;
      this.tasks.Add(task);
    }

    public void Start()
    {
      this.StartNextSequence();
    }

    private void OnTaskComplete(object sender, EventArgs e)
    {
      // Tasks in other groups are ignored, so the next group starts only when every task of the
      // current group reports IsDone.
      if (this.tasks.All(t => t.LoadingSequenceId != this.currentSequenceId || t.IsDone))
      {
        this.StartNextSequence();
      }
    }

    private void StartNextSequence()
    {
      var next = this.tasks.Where(t => t.LoadingSequenceId > this.currentSequenceId).ToList();
      // With no higher group left, including when no tasks were ever added, completion is reported
      // straight away.
      if (next.Count == 0)
      {
        if (this.OnComplete != null)
        {
          this.OnComplete(this, EventArgs.Empty);
        }

        return;
      }

      this.currentSequenceId = next.Min(t => t.LoadingSequenceId);
      // Every task sharing the lowest remaining id starts together, for example both id-2 tasks
      // once group 1 finishes.
      foreach (var task in next.Where(t => t.LoadingSequenceId == this.currentSequenceId).ToList())
      {
        task.Start();
      }
    }
  }
}
