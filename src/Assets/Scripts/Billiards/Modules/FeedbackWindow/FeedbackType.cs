/*
 * Feedback categories, from payments and technical issues to suggestions and an FAQ entry.
 */
namespace Assets.Scripts.Billiards.Modules.FeedbackWindow
{
    public enum FeedbackType
    {
        PAYMENTS,
        TECHNICAL,
        ACCOUNT,
        SUGGESTIONS,
        OTHER,
        FAQ
    }
}
