/*
 * A tutorial action that reports finished as soon as it is performed.
 */
namespace Assets.Scripts.Billiards.Modules.Tutorial.Actions
{
    public class EmptyAction : TutorialAction
    {
        public override void Perform()
        {
            Finish();
        }
    }
}
