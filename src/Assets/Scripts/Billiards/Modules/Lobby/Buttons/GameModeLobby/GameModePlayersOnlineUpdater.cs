/*
 * Text label that shows the player count for one game type and refreshes it every 15 seconds for
 * the life of the component. The caller picks either a GameTypes or a RealGameTypes value, plus a
 * tournament flag, through one of the SetUpdateData overloads, and this must happen before Start.
 * Start then binds the matching count getter and starts the refresh loop, or logs an error if
 * neither type was set. Counts come from GamesInfoModel, with tournament totals used when the flag
 * is set.
 */
using System;
using System.Collections;
using Assets.Scripts.Billiards.App.Components;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.TextFormaters;
using Assets.Scripts.Common.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Buttons.GameModeLobby
{
    public class GameModePlayersOnlineUpdater : StrangeBehaviour
    {
	    protected bool isTournament;

        private Func<int> currentPlayersCount;

        protected GameTypes gameType = GameTypes.Undefined;
        protected RealGameTypes realGameType = RealGameTypes.Undefined;

        [Inject]
        public GamesInfoModel GamesInfoModel { get; set; }

        private Text text;
        private VocabularyTextSetter textSetter;

        protected override void Start()
        {
            base.Start();
            InitUpdateCoroutines();
        }

        private void InitUpdateCoroutines()
        {
            // GameTypes is checked first, so if both overloads were called, the GameTypes count is
            // used.
            if(gameType != GameTypes.Undefined)
            {   
                currentPlayersCount = GetGameTypePlayersCount;
                RunUpdateCoroutine();
            }
            else if(realGameType !=RealGameTypes.Undefined)
            {   
                currentPlayersCount = GetRealGameTypePlayersCount;
                RunUpdateCoroutine();
            }
            else
            {
                Debug.LogError("Undefined game type.");
            }           
         }

        protected override void Awake()
        {
            base.Awake();
            text = GetComponent<Text>();
            textSetter = GetComponent<VocabularyTextSetter>();
        }

        public void SetUpdateData(GameTypes gameType, bool tournament)
        {
            this.gameType = gameType;
            this.isTournament = tournament;
        }
        
        public void SetUpdateData(RealGameTypes realGameType, bool tournament)
        {
            this.realGameType = realGameType;
            this.isTournament = tournament;
        }

        private void RunUpdateCoroutine()
        {
            StartCoroutine(UpdatePlayersOnline());
        }

        private IEnumerator UpdatePlayersOnline()
        {
            while(true)
            {
                SetValue();
                // The loop never ends by itself; it stops only when Unity stops the coroutine, for
                // example when the object is deactivated or destroyed.
                yield return new WaitForSeconds(15);
            }
        }

        private void SetValue()
        {
            // The label is the IDS_PLAYERS_ONLINE entry, formatted with " {0}" filled by the count
            // read now.
            textSetter.Set("IDS_PLAYERS_ONLINE", new AppendTextFormater(string.Empty, " {0}", currentPlayersCount.Invoke()));
        }

        /// <summary>
        /// Virtual so that subclasses can change how the GameTypes count is chosen.
        /// </summary>
        protected virtual int GetGameTypePlayersCount()
	    {
		    if (isTournament)
		    {
			    return GamesInfoModel.GetAllTournamentPlayersFor(gameType);
		    }
		    return GamesInfoModel.GetAllPlayersFor(gameType);
	    }

        protected int GetRealGameTypePlayersCount()
		{
			if (isTournament)
			{
				return GamesInfoModel.GetAllTournamentPlayersFor(realGameType);
			}
			return GamesInfoModel.GetAllPlayersFor(realGameType);
		}

        internal void SetTextVisibility(bool visible)
        {
            // Hides only the Text component; the refresh loop keeps running in the background.
            this.text.enabled = visible;
        }
    }
}
