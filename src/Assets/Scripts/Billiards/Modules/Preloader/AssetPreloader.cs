/*
 * Runs the startup loading screen. Start creates and injects a task manager, registers preloader
 * tasks with sequence numbers 0 to 8, and dispatches LoadingStartedSignal. It starts the manager
 * after a one second delay and may lower the resolution on high-density screens. Update mirrors
 * the manager's progress into the bar and a percentage label. On completion it dispatches
 * LoadingFinishedSignal and destroys the loader object.
 */
using Assets.Scripts.Billiards.App.Analytics.Event;
using Assets.Scripts.Billiards.App.Analytics.Service;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.TextFormaters;
using Assets.Scripts.Billiards.Modules.Preloader.Tasks;
using Assets.Scripts.Common.Helpers;
using DG.Tweening;
using strange.extensions.injector.api;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Preloader
{
  public class AssetPreloader : StrangeBehaviour
  {
    [SerializeField]
    private GameObject loaderGameObject;

    [SerializeField]
    private Image loadingBar;

    [SerializeField]
    private VocabularyTextSetter loadingText;

    [Inject]
    public BilliardsAssetManager AssetManager { get; set; }

    [Inject]
    public LoadingFinishedSignal LoadingFinishedSignal { get; set; }

    [Inject]
    public LoadingStartedSignal LoadingStartedSignal { get; set; }

    [Inject]
    public IInjector Injector { get; set; }

    [Inject]
    public AnalyticsEvents AnalyticsEvents { get; set; }

    [Inject]
    public AnalyticsService AnalyticsService { get; set; }

    [Inject]
    public ICoroutineRunner RoutineRunner { get; set; }

    private Tasks.AssetsPreloaderTaskManager assetsPreloaderManager;

    protected override void Start()
    {
      base.Start();
      this.assetsPreloaderManager = new Tasks.AssetsPreloaderTaskManager();
      this.Injector.Inject(this.assetsPreloaderManager);

      Application.backgroundLoadingPriority = ThreadPriority.High;
      // Picks the quality level named HD by its position in the configured names.
      QualitySettings.SetQualityLevel(QualitySettings.names.ToList().IndexOf("HD"));

      // The second argument is the task's loading sequence number, and several tasks share a
      // number.
      this.assetsPreloaderManager.AddTask<CreateModalWindowPreloaderTask>(0);
      this.assetsPreloaderManager.AddTask<AssetsBundlesPreloaderTask>(0);

      this.assetsPreloaderManager.AddTask<CreateGlobalServicesPreloaderTask>(1);

      this.assetsPreloaderManager.AddTask<CheckMaintenancePreloaderTask>(2);
      this.assetsPreloaderManager.AddTask<CheckUpdatePreloaderTask>(3);

      this.assetsPreloaderManager.AddTask<AssetsHolderPreloaderTask>(4);
      
      this.assetsPreloaderManager.AddTask<CreatePlayerProfilePreloaderTask>(5);
      this.assetsPreloaderManager.AddTask<CreateShopPreloaderTask>(5);
      this.assetsPreloaderManager.AddTask<CreateRankingsPreloaderTask>(5);

      this.assetsPreloaderManager.AddTask<CreateSettingsPreloaderTask>(6);
      this.assetsPreloaderManager.AddTask<CreateTopBarPreloaderTask>(6);

      this.assetsPreloaderManager.AddTask<CreateFriendsRankingsPreloaderTask>(7);

      this.assetsPreloaderManager.AddTask<HideBackgroundImagePreloaderTask>(8);
      this.assetsPreloaderManager.AddTask<CreateLobbyPreloaderTask>(8);

      // Subscribed before the manager starts, so the completion event cannot be missed.
      this.assetsPreloaderManager.OnComplete += AssetsPreloaderManagerOnComplete;

      LoadingStartedSignal.Dispatch();

      // During this delay Update still reads Progress from the manager, which has not started yet.
      DOVirtual.DelayedCall(1.0f, () => this.assetsPreloaderManager.Start());

      this.ResolveResolution(300.0f);
    }

    private void ResolveResolution(float maxDPI)
    {
      // For example, at 400 dpi a 1920x1080 screen is set to 1440x810 full screen; integer
      // arithmetic truncates odd results.
      if (Screen.dpi > maxDPI)
      {
        int width = Screen.currentResolution.width * 3 / 4;
        int height = Screen.currentResolution.height * 3 / 4;

        Screen.SetResolution(width, height, true);
      }
    }

    private void AssetsPreloaderManagerOnComplete(object sender, EventArgs e)
    {
      this.LoadingFinishedSignal.Dispatch();
      Destroy(this.loaderGameObject);
    }

    void Update()
    {
      this.SetProgressBar();
    }

    private void SetProgressBar()
    {
      // The label shows the fill as a truncated percent, so 0.456 reads as 45%.
      this.loadingBar.fillAmount = this.assetsPreloaderManager.Progress;

      this.loadingText.Set(
          "IDS_LOADING",
          new AppendTextFormater(string.Empty, " {0}%", (int) (this.loadingBar.fillAmount * 100)));
    }    
  }
}
