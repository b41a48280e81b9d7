/*
 * Opens the device's mail handler with a prefilled support message for the given feedback
 * category. The subject is a bracketed category tag, or empty for an unlisted value. The body
 * joins affiliate and app identifiers, the player's nickname and ids, the local time, network
 * address and device details, then a prompt line. The body is URL-escaped before the mailto link
 * is built; the subject is inserted as is.
 */
using System;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.Models.PlayerModels;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Billiards.Modules.FeedbackWindow
{
    public class SendFeedbackEmailCommand : Command
    {
        private const string ADDRESS = "support@studio.example";

        public SendFeedbackEmailCommand() { }

        [Inject]
        public FeedbackType FeedbackType { get; set; }

        [Inject]
        public ConfigModel ConfigModel { get; set; }

        [Inject]
        public PlayerGamestateModel PlayerGamestateModel { get; set; }

        public override void Execute()
        {
            string subject = GetSubject();
            string body = GetBody();

            SendEmail(ADDRESS, subject, body);
        }

        private void SendEmail(string address, string subject, string body)
        {
            // The subject and body become mailto query parameters.
            Application.OpenURL("mailto:" + address + "?subject="
                    + subject 
                    + "&body="
                    + body);
        }

        private string GetSubject()
        {
            switch (this.FeedbackType)
            {
                case FeedbackType.PAYMENTS:
                    return "[PAYMENTS]";
                case FeedbackType.TECHNICAL:
                    return "[TECHNICAL]";
                case FeedbackType.ACCOUNT:
                    return "[ACCOUNT]";
                case FeedbackType.SUGGESTIONS:
                    return "[SUGGESTIONS]";
                case FeedbackType.OTHER:
                    return "[OTHER]";
                default:
                    return String.Empty;
            }
        }

        private string GetBody()
        {
            // Fields are comma-separated on one line. Two newlines then separate them from the
            // prompt text.
            string body = ConfigModel.AffiliateId + ", " 
                + ConfigModel.AppName + ", "
                + PlayerGamestateModel.PlayerSocialModel.Nickname + ", "
                + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + ", "
                + Network.player.ipAddress + ", "
                + PlayerGamestateModel.PlayerSocialModel.ID + ", "
                + PlayerGamestateModel.PlayerSocialModel.UID + ", "
                + SystemInfo.operatingSystem + ", "
                + SystemInfo.deviceType + ", "
                + SystemInfo.deviceModel + "\n\n" + "Write your message here...";

            // EscapeURL turns spaces into '+', which a mailto body would show literally, so they
            // become %20. A literal '+' in the text is already encoded as %2B, so only spaces are
            // affected.
            return WWW.EscapeURL(body).Replace("+", "%20");
        }
    }
}
