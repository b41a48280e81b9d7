/*
 * Holds one flag telling whether a reconnect is in progress.
 */
namespace Assets.Scripts.Billiards.App.Logic.Models
{
    public class LogicConnectionStatusModel
    {
        public bool IsReconnecting { get; set; }
    }
}
