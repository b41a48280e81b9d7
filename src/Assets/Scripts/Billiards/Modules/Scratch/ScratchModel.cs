/*
 * Holds the state of the current scratch card, which the scratch components share. CurrentReward
 * is the winning symbol index, and a null value means there is no card; CanScratch additionally
 * needs at least one card in the inventory. Reset returns the flags, the reward and the saved
 * layout to their initial state.
 */
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Common.Helpers;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using Assets.Scripts.Billiards.App.Models.PlayerModels;

namespace Assets.Scripts.Billiards.Modules.Scratch
{
    public class ScratchModel
    {
        [Inject] public BegunScratchingScratchcardSignal BegunScrachingSignal { get; set; }
        [Inject] public PlayerGamestateModel PlayerGamestateModel { get; set; }

        public bool ScratchCharged;
        public bool ChargeScratchRequested;
        public bool ScratchAwarded;
        public bool AwardScratchRequested;

        /// <summary>
        /// One symbol index per cell, generated by Scratch and reused until Reset sets it back to
        /// null.
        /// </summary>
        public List<int> SavedScratch;

        public List<ScratchReward> Rewards { get; private set; }
        public int Version { get; set; }
        public NotifiableValue<int?> CurrentReward { get; private set; }

        private bool begunScratching;
        public bool BegunScratching
        {
            get
            {
                return begunScratching;
            }
            set
            {
                // The signal fires only on a change from false to true; repeated true assignments
                // are silent.
                if (!begunScratching && value == true)
                {
                    BegunScrachingSignal.Dispatch();
                }

                begunScratching = value;
            }
        }

        public bool HasScratch
        {
            get
            {
                // For int?, the HasValue check is the same test as the null comparison.
                return CurrentReward.Value != null && CurrentReward.Value.HasValue;
            }
        }

        public bool CanScratch
        {
            get
            {
                return HasScratch && PlayerGamestateModel.PlayerInventoryModel.ScratchCards.Value > 0;
            }
        }

        public ScratchModel()
        { 
            Rewards = new List<ScratchReward>();
            CurrentReward = new NotifiableValue<int?>(null);
        }

        public void Reset()
        {
            CurrentReward.Value = null;
            ScratchCharged = false;
            // Writes the field, not the property, so a reset never dispatches the begun signal.
            begunScratching = false;
            ScratchAwarded = false;
            ChargeScratchRequested = false;
            AwardScratchRequested = false;
            SavedScratch = null;
        }
    }

    public class ScratchReward
    {
        public readonly int quantity;

        public ScratchReward(int quantity)
        {
            this.quantity = quantity;
        }
    }
}
