/*
 * Decides how a lost table connection is resumed. After closing every open window, it calls the
 * injected reconnect callback at once when auto-reconnect is enabled in settings. Otherwise it
 * builds a modal dialog that asks the player. The dialog holds a title, the injected description
 * text, Cancel and OK buttons, and a tooltip; only OK runs the callback.
 */
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.ModalWindowsManager.Elements;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.Tooltip;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Billiards.Modules.Settings;
using Assets.Scripts.Common.Helpers;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Commands
{
    public class TryReconnectWindowCommand : Command
    {
        [Inject]
        public UnityAction StartReconnecting { get; set; }

        [Inject]
        public string DescriptionIDS { get; set; }

        [Inject]
        public CloseAllWindowsSignal CloseAllWindowsSignal { get; set; }

        [Inject]
        public ModalWindowConstructor ModalWindowConstructor { get; set; }

        [Inject]
        public SettingsModel SettingsModel { get; set; }

        [Inject]
        public TooltipFactory TooltipFactory { get; set; }

        public override void Execute()
        {
            // Closing all windows first means the dialog, or whatever the callback opens, does not
            // stack over older windows.
            CloseAllWindowsSignal.Dispatch();

            if (SettingsModel.AutoReconnectEnabled.Value)
            {
                StartReconnecting();
            }
            else
            {
                ShowQuestion();
            }
        }

        private void ShowQuestion()
        {
            // Cancel's action is empty, so declining only dismisses the dialog through the
            // button's default handling.
            GameObject cancelButtonObject = ButtonFactory.GetButtonWithText(ModalButtonOption.BLUE, "IDS_CANCEL", () => { });
            // Unlike Cancel, OK is created with DISABLE_CLOSE_ON_CLICK, so closing the dialog is
            // left to StartReconnecting.
            GameObject confirmButtonObject = ButtonFactory.GetButtonWithText(ModalButtonOption.BLUE, "IDS_OK", StartReconnecting, AdditionalButtonOption.DISABLE_CLOSE_ON_CLICK);

            TitleTextDialogWindowElement title = new TitleTextDialogWindowElement("IDS_CONNECTION_LOST");
            ContentTextDialogWindowElement content = new ContentTextDialogWindowElement(DescriptionIDS);
            AnswerButtonsDialogWindowElement answerButtons = new AnswerButtonsDialogWindowElement(cancelButtonObject, confirmButtonObject);

            ModalWindowConstructor.CreateModalWindow(Window.MODAL, title, content, answerButtons, CreateTooltip());
        }

        private GameObject CreateTooltip()
        {
            GameObject tooltipText = TooltipFactory.CreateTextForTooltip("IDS_TOOLTIP_SWITCH_AUTO_RECONNECT");
            // Shows the auto-reconnect tooltip text, anchored top-right at a fixed offset of -295,
            // -265.
            return TooltipFactory.CreateTooltip(new Anchor(AnchorHorizontal.RIGHT, AnchorVertical.TOP), new Vector2(-295, -265), tooltipText);
        }
    }
}
