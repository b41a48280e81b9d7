/*
 * Builds and runs the scratch-card grid, where each child of this object is one cell holding a
 * ScratchMaskController cover and the hidden symbol beneath it. On Start it collects the cells and
 * sizes the GridLayoutGroup for the screen width. When the model has a current reward, it lays out
 * symbols so the reward appears exactly symbolsRequiredToWin times and every other symbol fewer
 * times. The layout is stored in ScratchModel.SavedScratch and reused while set. It counts
 * scratched cells and dispatches ScratchedSignal once all are uncovered.
 */
using UnityEngine;
using Assets.Scripts.Billiards.App.WindowManager.Controllers;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.App.Signals;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class Scratch : StrangeBehaviour, IWindowActivate, IForceInject
    {
        [Inject] public ScratchModel ScratchModel { get; set; }
        [Inject] public ScratchcardScratchedSignal ScratchedSignal { get; set; }
        [Inject] public ScratchcardShownSignal ScratchcardShownSignal { get; set; }
        [Inject] public PoolGlobal GlobalPool { get; set; }
        [Inject] public ScreenDataModel ScreenDataModel { get; set; }
        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }

        /// <summary>
        /// One entry per child, in child order, so index i matches transform.GetChild(i).
        /// </summary>
        private List<ScratchMaskController> scratchFields = new List<ScratchMaskController>();
        [SerializeField] private GameObject scratchFieldPrefab;
        [SerializeField] private int symbolsRequiredToWin = 3;
        /// <summary>
        /// Per-symbol counts of filler placements, rebuilt for every new layout.
        /// </summary>
        private Dictionary<int, int> nonWinningSymbolCount;
        [SerializeField] private int cellSizeNarrow = 300;
        [SerializeField] private int cellSizeWide = 350;
        [field: SerializeField]
        public List<Sprite> RewardIcons { get; set; }
        /// <summary>
        /// Number of cells whose IsScratched is currently true, kept within 0..scratchFields.Count.
        /// </summary>
        private int scratchedFieldsCount;

        protected override void Start()
        {
            base.Start();
            InitScratchFieldList();
            SetupCellSize();
            // Either a card-count change or a reward change re-evaluates the card. It builds a
            // layout when a reward exists and clears every cover otherwise.
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ValueChanged += CheckScratchUpdate;
            ScratchModel.CurrentReward.ValueChanged += CheckScratchUpdate;
            if (ScratchModel.HasScratch)
            {
                SetupScratch();
            }
        }

        public void Activate()
        {
            // Activation only announces that the card is shown; the layout itself is built in
            // Start and on model changes.
            ScratchcardShownSignal.Dispatch();
        }

        private void InitScratchFieldList()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // GetComponentInChildren searches the child and its descendants, so each cell is
                // expected to contain one mask controller.
                scratchFields.Add(transform.GetChild(i).GetComponentInChildren<ScratchMaskController>());
            }

            SetupScratchStatusListeners();
        }

        private void SetupCellSize()
        {
            // Cells are square. With the defaults, a narrow screen gets 300 by 300 and any other
            // classification gets 350 by 350.
            int size = ScreenDataModel.ScreenWidthClassification == ScreenWidthClassification.NARROW ? cellSizeNarrow : cellSizeWide;
            var grid = GetComponent<UnityEngine.UI.GridLayoutGroup>();
            grid.cellSize = new Vector2(size, size);
        }

        private void CheckScratchUpdate()
        {
            if (ScratchModel.HasScratch)
            {
                SetupScratch();
            }
            else
            {
                ResetScratch();
            }
        }

        private void ResetScratch()
        {
            foreach (var scratchField in scratchFields)
            {
                scratchField.Reset();
            }
        }

        private void SetupScratch()
        {
            // A saved layout wins over a fresh one, so reopening the screen shows the same
            // symbols; only a null layout triggers generation.
            if (ScratchModel.SavedScratch == null)
            {
                ScratchModel.SavedScratch = GetRandomScratch();
            }

            LoadScratch();
        }

        private List<int> GetRandomScratch()
        {
            // Counters are reset before filling because the filler rule reads them.
            SetupNonWinningSymbolCounters();
            List<int> scratch = new List<int>();

            // Order matters: every cell is first filled with a non-reward symbol, then
            // symbolsRequiredToWin distinct cells are overwritten with the reward. With 9 cells, 6
            // symbols, reward 2 and the default of 3, each of symbols 0, 1, 3, 4 and 5 is placed
            // at most twice among the 9 fillers. Three random cells then become 2, so symbol 2
            // appears exactly 3 times and no other symbol reaches 3.
            SetNonWinningSymbols(scratch);
            SetWinningSymbols(scratch);
            return scratch;
        }

        private void SetNonWinningSymbols(List<int> scratch)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                scratch.Add(GetRandomNonWinningSymbol());
            }
        }

        private void SetWinningSymbols(List<int> scratch)
        {
            List<int> positions = GetRandomWinningSymbolPositions();
            foreach (var winningPosition in positions)
            {
                // Reads the nullable reward directly, which relies on SetupScratch being reached
                // only while HasScratch is true.
                scratch[winningPosition] = ScratchModel.CurrentReward.Value.Value;
            }
        }

        private void SetupScratchStatusListeners()
        {
            foreach (var scratchField in scratchFields)
            {
                scratchField.IsScratched.ParametrizedValueChanged += OnFieldScratchStatusChanged;
            }
        }

        private void SetupNonWinningSymbolCounters()
        {
            nonWinningSymbolCount = new Dictionary<int, int>();

            // Keys are symbol indices 0..Rewards.Count-1, the same range GetRandomNonWinningSymbol
            // draws from.
            for (int i = 0; i < ScratchModel.Rewards.Count; i++)
            {
                nonWinningSymbolCount[i] = 0;
            }
        }

        private void SetField(int fieldNumber, int symbol)
        {
            var field = transform.GetChild(fieldNumber);
            // The symbol indexes RewardIcons, so the list needs at least Rewards.Count sprites.
            field.GetComponentInChildren<ScratchHiddenImage>().sprite = RewardIcons[symbol];
            // The highlighter keeps the symbol so it can react when that symbol is awarded.
            field.GetComponentInChildren<ScratchRewardHighlighter>().SymbolNumber = symbol;
        }

        private int GetRandomNonWinningSymbol()
        {
            int randomSymbol;
            do
            {
                // Random.Range with int arguments excludes the upper bound, giving
                // 0..Rewards.Count-1. The loop redraws until a symbol passes
                // IsCorrectNonWinningSymbol, so it only ends while some non-reward symbol still
                // has room below its cap.
                randomSymbol = Random.Range(0, ScratchModel.Rewards.Count);
            } while (!IsCorrectNonWinningSymbol(randomSymbol));

            nonWinningSymbolCount[randomSymbol]++;
            return randomSymbol;
        }

        private bool IsCorrectNonWinningSymbol(int randomSymbol)
        {
            // The cap of symbolsRequiredToWin - 1 keeps every filler symbol one short of a win;
            // with the default of 3, that is at most 2 each.
            return randomSymbol != ScratchModel.CurrentReward.Value.Value && nonWinningSymbolCount[randomSymbol] < symbolsRequiredToWin - 1;
        }

        private List<int> GetRandomWinningSymbolPositions()
        {
            var positions = new List<int>();

            // Needs at least symbolsRequiredToWin children, since the positions must be distinct.
            while (positions.Count < symbolsRequiredToWin)
            {
                AddUniqueRandomPositionTo(positions);
            }

            return positions;
        }

        private void AddUniqueRandomPositionTo(List<int> positions)
        {
            int randomPosition;
            do
            {
                // Redraws until the cell is new, because a duplicate would leave the reward short
                // of the required count.
                randomPosition = Random.Range(0, transform.childCount);
            }
            while (positions.Contains(randomPosition));

            positions.Add(randomPosition);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ScratchModel.CurrentReward.ValueChanged -= CheckScratchUpdate;
            PlayerGamestateModel.PlayerInventoryModel.ScratchCards.ValueChanged -= CheckScratchUpdate;

            foreach (var scratchField in scratchFields)
            {
                scratchField.IsScratched.ParametrizedValueChanged -= OnFieldScratchStatusChanged;
            }
        }

        private void OnFieldScratchStatusChanged(NotifiableValue<bool> isScratched)
        {
            // The NotifiableValue is read as a bool here. Each notification with true adds one,
            // and each with false removes one.
            scratchedFieldsCount += isScratched ? 1 : -1;
            // Clamping keeps the count within 0..scratchFields.Count even if true and false
            // notifications are unbalanced.
            scratchedFieldsCount = Mathf.Clamp(scratchedFieldsCount, 0, scratchFields.Count);

            // With 9 cells, the signal fires when the ninth cover finishes fading.
            if (scratchedFieldsCount == scratchFields.Count)
            {
                ScratchedSignal.Dispatch();
            }
        }

        private void LoadScratch()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // Indexes SavedScratch by child position, so a saved layout needs at least one
                // entry per child.
                SetField(i, ScratchModel.SavedScratch[i]);
            }
        }
    }
}
