/*
 * Listens for table game signals and turns them into notification objects, which it instantiates
 * from prefabs and hands to OnTableNotificationsView; the view shows one at a time. Listeners are
 * attached in StartAfterPool and removed in OnReturnToPool, so the pool has to call these in
 * pairs. Answers, timeouts and game end all hide the current notification. General notifications
 * go through OnNotification, which remembers the last move, event and player to drop repeats
 * within one move and to decide when to show the move message. Text keys are vocabulary IDs made
 * by prefixing IDS_, with a side suffix _YS or _OS when such a sided key exists.
 */
using DG.Tweening;

using strange.extensions.injector.api;

using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Billiards.Modules.Table.Signals;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using Assets.Scripts.Billiards.Modules.Table.Services;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.Services;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.Modules.Table.SignalsData;
using Assets.Scripts.Billiards.App.Components;

using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public class OnTableNotificationsController : StrangeBehaviour, IPoolableBehaviour 
	{
		[Inject]
		public FirstNotificationModel NotificationModel { get; set; }

		[Inject]
		public PlayerGamestateModel GamestateModel { get; set; }

		[Inject]
		public TableModel TableModel { get; set; }

		[Inject]
		public AnsweredSignal AnsweredSignal { get; set; }

		[Inject]
		public TimeoutSignal TimeoutSignal { get; set; }

		[Inject]
		public IVocabularyService Vocabulary { get; set; }

		[Inject]
		public IInjector Injector { get; set; }

		[Inject]
		public NotificationSignal NotificationSignal { get; set; }

		[Inject]
		public BlackBallPickColorSignal BlackBallPickColor { get; set; }

		[Inject]
		public PushoutSignal PushoutSignal { get; set; }

		[Inject]
		public AfterPushoutSignal AfterPushoutSignal { get; set; }

		[Inject]
		public SnookerFaulSignal SnookerFaulSignal { get; set; }

		[Inject]
		public OnGameEndedSignal OnGameEndedSignal { get; set; }

		[SerializeField]
		private GameObject afterPushoutPrefab;

		[SerializeField]
		private GameObject pushoutPrefab;

		[SerializeField]
		private GameObject simpleNotificationPrefab;

		[SerializeField]
		private GameObject twoTextNotificationPrefab;

		[SerializeField]
		private GameObject blackBallColorNotification;

		[SerializeField]
		private GameObject decisionNotification;

		[SerializeField]
		private GameObject shortNominateNotification;

		[SerializeField]
		private GameObject longNominateNotification;

		[SerializeField]
		private OnTableNotificationsView notificationView;

		/// <summary>
		/// Player whose turn it was at the last pushout, after-pushout or general notification;
		/// when it differs from the current turn player, a new turn is assumed.
		/// </summary>
		private int lastEventPlayerID;

		/// <summary>
		/// Null until the first general notification, so the first one always passes the repeat
		/// check.
		/// </summary>
		private NotificationTypes? lastEventID;

		private int lastGameMoveID;

		/// <summary>
		/// Set by the first B_EVENT_START; later start events show the move message instead of the
		/// break text.
		/// </summary>
		private bool breakMessageShown;

		/// <summary>
		/// Stops the move message from repeating within the same turn; cleared whenever it is not
		/// the local player's turn.
		/// </summary>
		private bool yourTurnMessageShown;

		public void StartAfterPool()
		{
			NotificationSignal.AddListener(OnNotification);
			BlackBallPickColor.AddListener(OnBlackBallPickColor);

			PushoutSignal.AddListener(OnPushout);
			AfterPushoutSignal.AddListener(OnAfterPushoutSignal);
			SnookerFaulSignal.AddListener(OnSnookerFaulSignal);

			AnsweredSignal.AddListener(OnAnswered);
			TimeoutSignal.AddListener(OnTimeoutSignal);
			OnGameEndedSignal.AddListener(OnGameEnded);
			
			// After 1.5 seconds, shows the notification held in NotificationModel through the same
			// path as a signalled one, including the repeat check.
			DOVirtual.DelayedCall(1.5f, () => 
			{
				OnNotification(NotificationModel.Notification, NotificationModel.Side, NotificationModel.WhiteInHand);
			});
		}

		public void OnReturnToPool() 
		{
			NotificationSignal.RemoveListener(OnNotification);
			BlackBallPickColor.RemoveListener(OnBlackBallPickColor);
			
			PushoutSignal.RemoveListener(OnPushout);
			AfterPushoutSignal.RemoveListener(OnAfterPushoutSignal);
			SnookerFaulSignal.RemoveListener(OnSnookerFaulSignal);
			
			AnsweredSignal.RemoveListener(OnAnswered);
			TimeoutSignal.RemoveListener(OnTimeoutSignal);
			OnGameEndedSignal.RemoveListener(OnGameEnded);
		}

		private void OnGameEnded(string data)
		{
			notificationView.Hide();
		}

		private void OnTimeoutSignal() 
		{
			notificationView.Hide();
		}

		private void OnAnswered(GameLogicAnswers answerType, int answer) 
		{
			notificationView.Hide();
		}

		private void OnBlackBallPickColor()
		{
			var notification = createBlackBallPickColorNotification();
			notificationView.Show(notification);
		}

		private void OnPushout()
		{
			// Only the player whose turn it is sees the pushout window. Recording the move and the
			// player means the next general notification in this turn does not count as a player
			// change.
			if (TableModel.PlayerTurnID == GamestateModel.PlayerSocialModel.ID)
			{
				var notification = createPushoutNotification();
				notificationView.Show(notification);
				
				lastGameMoveID = TableModel.GameMoveId;
				lastEventPlayerID = TableModel.PlayerTurnID;
			}
		}

		private void OnAfterPushoutSignal()
		{
			if (TableModel.PlayerTurnID == GamestateModel.PlayerSocialModel.ID)
			{
				var notification = createAfterPushoutNotification();
				notificationView.Show(notification);
				
				lastGameMoveID = TableModel.GameMoveId;
				lastEventPlayerID = TableModel.PlayerTurnID;
			}
		}

		private void OnSnookerFaulSignal(SnookerFaulSignalData data, int side)
		{
			// The signal carries a raw event ID, which is cast to the enum to look up its text.
			var notificationType = (NotificationTypes)data.EventID;
			string mainText = data.FreeBall ? "IDS_BS_FREE_BALL" : getNotificationIDS(notificationType, side);
			string subText = "IDS_BS_ACTION_CHOOSE";

			GameObject notification;
			// A free ball opens a nomination window, the short one when the repeat shot is locked
			// and the long one otherwise; any other foul opens the decision window. These use Show
			// without a time, so they stay until an answer, a timeout or the game end hides them.
			if (data.FreeBall)
			{
				if (data.RepeatShotLocked)
				{
					notification = createShortNominateNotification(mainText, subText);
				}
				else
				{
					notification = createLongNominateNotification(mainText, subText);
				}
			}
			else
			{
				notification = createDecisionNotification(mainText, subText);
			}
			notificationView.Show(notification);
		}
		
		private void OnNotification(NotificationTypes notification, int side, bool whiteInHand)
		{
			if (!TableModel.IsMyTurn())
			{
				yourTurnMessageShown = false;
			}
			
			// A notification passes when the move changed or the event differs from the last one.
			// For example, two B_EVENT_NONE signals in move 7 show at most once.
			if (lastGameMoveID != TableModel.GameMoveId || 
				!lastEventID.HasValue || 
				lastEventID.Value != notification)
			{
				GameObject notificationObject = null;
				string mainText = getNotificationIDS(notification, side);

				switch (notification)
				{
					// The first start event shows the break text; later ones show the move message
					// only when the turn passed to another player.
					case NotificationTypes.B_EVENT_START:
						if (!breakMessageShown)
						{
							notificationObject = createSimpleNotification(mainText);
							breakMessageShown = true;
						}
						else if (lastEventPlayerID != TableModel.PlayerTurnID)
						{
							notificationObject = createSimpleNotification(getNotificationIDS("GAMEPLAY_MOVE", side));
							yourTurnMessageShown = true;
						}
						break;
					// Shows the move message after a pocket call on the local player's turn if it
					// has not been shown this turn, or whenever the turn player changed.
					case NotificationTypes.B_EVENT_NONE:
						if ((lastEventID == NotificationTypes.B_CALL_POCKET && 
							TableModel.IsMyTurn() && !yourTurnMessageShown) ||
							(lastEventPlayerID != TableModel.PlayerTurnID))
						{
							notificationObject = createSimpleNotification(getNotificationIDS("GAMEPLAY_MOVE", side));
							yourTurnMessageShown = true;
						}
						break;
					// Picks the group text from the local player's assigned balls; any other ball
					// type leaves notificationObject null, so nothing is shown.
					case NotificationTypes.B8_EVENT_TABLE_CLOSE:
						if(TableModel.PlayerBalls == EBallType.BALL_TYPE_FULL)
						{
							notificationObject = createSimpleNotification("IDS_B8_EVENT_TABLE_CLOSE_SOLIDS");
						}
						if(TableModel.PlayerBalls == EBallType.BALL_TYPE_HALF)
						{
							notificationObject = createSimpleNotification("IDS_B8_EVENT_TABLE_CLOSE_STRIPES");
						}
						break;
					case NotificationTypes.B8UK_EVENT_TABLE_CLOSE:
						if(TableModel.PlayerBalls == EBallType.BALL_TYPE_FULL)
						{
							notificationObject = createSimpleNotification("IDS_B8UK_EVENT_TABLE_CLOSE_RED");
						}
						if(TableModel.PlayerBalls == EBallType.BALL_TYPE_HALF)
						{
							notificationObject = createSimpleNotification("IDS_B8UK_EVENT_TABLE_CLOSE_YELLOW");
						}
						break;
					default:
						// With the ball in hand, the white-in-hand text goes under the main text
						// in the two-field layout.
						if (whiteInHand)
						{
							string subtext = getNotificationIDS(NotificationTypes.B8_EVENT_WHITE_IN_HAND, side);
							notificationObject = createTwoTextFieldNotification(mainText, subtext);
						}
						else
						{
							notificationObject = createSimpleNotification(mainText);
						}
						break;
				}

				if (notificationObject != null)
				{
					// General notifications hide themselves after 5 seconds.
					notificationView.Show(notificationObject, 5.0f);
				}

				// State is updated even when nothing was shown, so the repeat and turn checks
				// compare against the last event received.
				lastGameMoveID = TableModel.GameMoveId;
				
				
				lastEventID = notification;
				lastEventPlayerID = TableModel.PlayerTurnID;
			}
		}

		private GameObject createPushoutNotification()
		{
			return GameObjectHelper.InstantiateWithSubPrefabs(pushoutPrefab, Injector);
		}

		private GameObject createAfterPushoutNotification()
		{
			return GameObjectHelper.InstantiateWithSubPrefabs(afterPushoutPrefab, Injector);
		}

		/// <summary>
		/// The vocabulary setter found in the children receives the key, not resolved text.
		/// </summary>
		private GameObject createSimpleNotification(string text)
		{
			GameObject notification = GameObjectHelper.InstantiateWithSubPrefabs(simpleNotificationPrefab, Injector);
			notification.GetComponentInChildren<VocabularyTextSetter>().IDS = text;
			
			return notification;
		}

		private GameObject createTwoTextFieldNotification(string mainText, string subText)
		{
			var notification = GameObjectHelper.InstantiateWithSubPrefabs(twoTextNotificationPrefab, Injector);
			notification.GetComponent<TwoFieldTextView>().SetTexts(mainText, subText);
			return notification;
		}

		private GameObject createBlackBallPickColorNotification()
		{
			return GameObjectHelper.InstantiateWithSubPrefabs(blackBallColorNotification, Injector);
		}

		private GameObject createDecisionNotification(string mainText, string subText)
		{
			var notification = GameObjectHelper.InstantiateWithSubPrefabs(decisionNotification, Injector);
			notification.GetComponent<TwoFieldTextView>().SetTexts(mainText, subText);
			return notification;
		}

		private GameObject createShortNominateNotification(string mainText, string subText)
		{
			var notification = GameObjectHelper.InstantiateWithSubPrefabs(shortNominateNotification, Injector);
			notification.GetComponent<TwoFieldTextView>().SetTexts(mainText, subText);
			return notification;
		}

		private GameObject createLongNominateNotification(string mainText, string subText)
		{
			var notification = GameObjectHelper.InstantiateWithSubPrefabs(longNominateNotification, Injector);
			notification.GetComponent<TwoFieldTextView>().SetTexts(mainText, subText);
			return notification;
		}

		/// <summary>
		/// Prefers the sided key, for example IDS_GAMEPLAY_MOVE_YS, when the vocabulary has it;
		/// otherwise it falls back to IDS_GAMEPLAY_MOVE.
		/// </summary>
		private string getNotificationIDS(string notification, int side)
		{
			string sidedNotification = GetSidedNotificationIDS(notification, side);

			if (Vocabulary.HasIDS(sidedNotification))
			{
				return sidedNotification;
			}
			else
			{
				return "IDS_" + notification;
			}
		}

		private string getNotificationIDS(NotificationTypes notification, int side)
		{
			return getNotificationIDS(notification.MessageIDS(), side);
		}

		/// <summary>
		/// Side -1 chooses by turn: _YS when the local player is at turn, _OS otherwise. Any other
		/// side is compared with TableModel.PlayerSide: _YS when it differs, _OS when it is equal.
		/// </summary>
		private string GetSidedNotificationIDS(string notification, int side)
		{
			if (side == -1)
			{
				return TableModel.PlayerTurnID == GamestateModel.PlayerSocialModel.ID ? 
					"IDS_" + notification + "_YS" : 
					"IDS_" + notification + "_OS";
			}
			else
			{
				return TableModel.PlayerSide != side ? 
					"IDS_" + notification + "_YS" : 
					"IDS_" + notification + "_OS";
			}
		}
	}
}
